/*
 * Keeps a fixed-length history of wave heights for each player and blends the two into one height
 * profile across the blanket. Each push drops the oldest value, so both queues keep the length set
 * in Start. GetHeightValueForWorldPosX reads that blended profile at a world x.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaveQueueBehaviour : MonoBehaviour
{
    public Queue<float> mWaveValuesPlayerA;
    public Queue<float> mWaveValuesPlayerB;
    public float mBlanketWidth;
    public float mBlanketWorldPosX;
    public float mExponent = 1.0f;

    // Use this for initialization
    void Start()
    {
        SpawnBlanketBehaviour blanketSpawner = FindObjectOfType<SpawnBlanketBehaviour>();
        if (blanketSpawner != null)
        {
            mBlanketWidth = blanketSpawner.mWidth;
            mBlanketWorldPosX = blanketSpawner.transform.position.x;
        }
        // Without a blanket spawner, 100 zero heights are used, and the blanket width and position
        // keep their inspector values.
        int numElements = blanketSpawner != null ? blanketSpawner.mNumElements : 100;
        float[] zeroHeights = new float[numElements];
        mWaveValuesPlayerA = new Queue<float>(zeroHeights);
        mWaveValuesPlayerB = new Queue<float>(zeroHeights);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void PushHeightValuePlayerA(float height)
    {
        // Dequeuing first keeps the length fixed. A queue built from zero elements makes Dequeue
        // throw.
        mWaveValuesPlayerA.Dequeue();
        mWaveValuesPlayerA.Enqueue(height);
    }

    public void PushHeightValuePlayerB(float height)
    {
        mWaveValuesPlayerB.Dequeue();
        mWaveValuesPlayerB.Enqueue(height);
    }

    public float[] GetHeightValuesArrayPlayerA()
    {
        return mWaveValuesPlayerA.ToArray();
    }

    public float[] GetHeightValuesArrayPlayerB()
    {
        return mWaveValuesPlayerB.ToArray();
    }

    public float[] GetSummedHeightValueArray()
    {
        float[] valuesPlayerA = GetHeightValuesArrayPlayerA();
        float[] valuesPlayerB = GetHeightValuesArrayPlayerB();

        int maxLength = valuesPlayerA.Length;
        float[] summedValues = new float[maxLength];

        for (int i = 0; i < maxLength; i++)
        {
            float value = (float)i / (maxLength - 1);

            // exponential function
            value = Mathf.Pow(value, mExponent);

            // A's newest value, last in its array, lands at the right end, while B's values are
            // read in reverse so B's newest lands at the left end. Weights run from 0.2 to 1. With
            // 100 elements and exponent 1, index 0 weighs A by 0.2 and B by 1.0.
            summedValues[i] = (value * 0.8f + 0.2f) * valuesPlayerA[i] + ((1 - value) * 0.8f + 0.2f) * valuesPlayerB[maxLength - i - 1];
        }
        return summedValues;
    }

    public float GetHeightValueForWorldPosX(float worldPosX)
    {
        // Example: a blanket of width 10 at x 0 has its left edge at -5, so world x 0 maps to
        // index 50 of 100.
        float blanketOffsetX = mBlanketWorldPosX - mBlanketWidth / 2;
        float[] summedValues = GetSummedHeightValueArray();
        int maxLength = summedValues.Length;
        // The offset from the blanket's left edge, as a share of its width, picks the element; the
        // index is clamped into range.
        int index = (int)Mathf.Clamp((worldPosX - blanketOffsetX) / mBlanketWidth * maxLength, 0, maxLength - 1);
        return summedValues[index];
    }
}
