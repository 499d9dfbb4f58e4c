/*
 * Turns player keys or buttons into two wave heights, one per player, and pushes one height for
 * each player into the WaveQueueBehaviour each physics step. mInputType picks the scheme. TypeA is
 * a damped spring kicked by space and q releases. TypeB is a spring pushed by held buttons and
 * scaled by stamina energy. TypeC is a value ramped between -1 and 1 by held buttons. Update only
 * records key edges, and FixedUpdate uses them and then clears them.
 */
using UnityEngine;
using System;

public enum InputType
{
    TypeA,
    TypeB,
    TypeC
};

public class WaveInputControllerBehaviour : MonoBehaviour
{
    public InputType mInputType;
    public bool mInputBlocked;
    int mDirectionPlayerA;
    int mDirectionPlayerB;
    float mHeightPlayerA;
    float mHeightPlayerB;
    public float mDelta = 0.5f;
    public float mDaempfung = 0.9f;
    Vector3 mPos;
    float mTimePlayerA;
    float mTimePlayerB;
    WaveQueueBehaviour mWaveQueue;
    public float mPlayerStrength = 0.4f;
    float mMultiplicatorA;
    float mMultiplicatorB;
    bool mKeyDownPlayerA;
    float mVelocityPlayerA;
    float mAddForcePlayerA;
    float mAddForceMultiplierPlayerA;
    bool mKeyDownPlayerB;
    float mAddForceMultiplierPlayerB;
    float mAddForcePlayerB;
    float mVelocityPlayerB;
    public float mEnergyPlayerB;
    public float mEnergyPlayerA;
    /// <summary>
    /// Each held physics step multiplies energy by this value. At 0.99, energy falls to about 0.37
    /// after 100 held steps.
    /// </summary>
    public float mStaminaUsage = 0.99f;
    /// <summary>
    /// This is added to energy on each step the button is up, so a full refill from 0 takes 200
    /// steps.
    /// </summary>
    public float mStaminaRegen = 0.005f;
    private float mStartTimeButtonPressedPlayerA;
    private float mStartTimeButtonPressedPlayerB;
    bool mSpaceDown;
    bool mSpaceUp;
    bool mQDown;
    bool mQUp;

    // Use this for initialization
    void Start()
    {
        mWaveQueue = FindObjectOfType<WaveQueueBehaviour>();
        mTimePlayerA = 0;
        mDirectionPlayerA = 1;
        mTimePlayerB = 0;
        mDirectionPlayerB = 1;
        mHeightPlayerA = 0;
        mVelocityPlayerA = 0;
        mAddForcePlayerA = 0;
        mEnergyPlayerA = 1;
        mHeightPlayerB = 0;
        mVelocityPlayerB = 0;
        mAddForcePlayerB = 0;
        mEnergyPlayerB = 1;

        // With stamina switched off in PlayerPrefs, energy starts at 1 and never changes, so TypeB
        // force is never scaled down.
        if (PlayerPrefs.HasKey("StaminaOn") && PlayerPrefs.GetInt("StaminaOn") == 0)
        {
            mStaminaUsage = 1;
            mStaminaRegen = 0;
        }
    }

    // Key presses and releases last one frame, so they are kept here until the next physics step.
    void Update()
    {
        mSpaceDown |= Input.GetKeyDown("space");
        mSpaceUp |= Input.GetKeyUp("space");
        mQDown |= Input.GetKeyDown("q");
        mQUp |= Input.GetKeyUp("q");
    }

    void FixedUpdate()
    {
        switch (mInputType)
        {
            case InputType.TypeA:
                InputTypeAUpdate();
                break;
            case InputType.TypeB:
                InputTypeBUpdate();
                break;
            case InputType.TypeC:
                InputTypeCUpdate();
                break;
        }
        // Clearing the recorded edges means each press or release is acted on in one physics step
        // only. If several steps run in one frame, only the first step sees it.
        mSpaceDown = mSpaceUp = mQDown = mQUp = false;
    }

    private void InputTypeAUpdate()
    {
        if (!mInputBlocked)
        {
            if (mSpaceDown)
            {
                mStartTimeButtonPressedPlayerA = Time.time;
            }
            if (mQDown)
            {
                mStartTimeButtonPressedPlayerB = Time.time;
            }
            if (mSpaceUp)
            {
                float durationOfTime = Time.time - mStartTimeButtonPressedPlayerA;
                // A hold of more than 2 seconds adds 10 per whole second, capped at 5 seconds. A
                // 3.7 second hold adds 30.
                if (durationOfTime > 2)
                {
                    int duration = (int)Math.Min(durationOfTime, 5);
                    mVelocityPlayerA += 10 * duration;
                }
                else
                {
                    int sign = mVelocityPlayerA >= 0 ? 1 : -1;
                    // This is true when height and velocity have opposite signs or height is zero.
                    // For velocity 2 and height -1 it gives 1, so velocity becomes 2*(5+2)=14.
                    // Otherwise velocity is cut to 80%, and the result is then held within -50 to
                    // 50.
                    if (-mHeightPlayerA * sign >= 0)
                    {
                        mVelocityPlayerA = 2 * (5 + mVelocityPlayerA);
                    }
                    else
                    {
                        mVelocityPlayerA = 0.8f * mVelocityPlayerA;
                    }
                }
                
                Debug.Log(mVelocityPlayerA);
                mVelocityPlayerA = Mathf.Clamp(mVelocityPlayerA, -50f, 50f);
            }
            if (mQUp)
            {
                float durationOfTime = Time.time - mStartTimeButtonPressedPlayerB;
                if (durationOfTime > 3)
                {
                    int duration = (int)Math.Max(durationOfTime, 5);
                    mVelocityPlayerB += 50 * duration;
                } else
                if (mHeightPlayerB >= 0)
                {
                    // A short tap pushes velocity by 10 in the direction of the current height's
                    // sign, with zero counted as positive.
                    mVelocityPlayerB += 10;
                }
                else
                {
                    mVelocityPlayerB -= 10;
                }
            }
        }

        // This is a spring with frequency 1 and mass 1, so acceleration is -(2π)² times height,
        // about -39.5 times height.
        float f = 1;
        float w = 2*Mathf.PI * f;
        float m = 1;

        float accPlayerA = -m*w*w*mHeightPlayerA;
        float accPlayerB = -m*w*w*mHeightPlayerB;

        float aPlayerA = accPlayerA / m;
        float aPlayerB = accPlayerB / m;

        // Velocity loses 2% each step before the spring acceleration is added, and height then
        // uses the new velocity. Time.deltaTime inside FixedUpdate returns the fixed step.
        mVelocityPlayerA = 0.98f*mVelocityPlayerA + aPlayerA * Time.deltaTime;

        mHeightPlayerA = mHeightPlayerA + mVelocityPlayerA * Time.deltaTime;
        // The spring keeps running while input is blocked, so the waves keep ringing out and the
        // queue keeps advancing.
        if (mWaveQueue != null)
        {
            mWaveQueue.PushHeightValuePlayerA(mHeightPlayerA);
        }

        mVelocityPlayerB = 0.98f * mVelocityPlayerB + aPlayerB * Time.deltaTime;

        mHeightPlayerB = mHeightPlayerB + mVelocityPlayerB * Time.deltaTime;
        if (mWaveQueue != null)
        {
            mWaveQueue.PushHeightValuePlayerB(mHeightPlayerB);
        }
    }

    private void InputTypeBUpdate()
    {
        // Blocked input counts as released, so energy regenerates and the force decays.
        if (!mInputBlocked && Input.GetButton("PlayerBButton"))
        {
            mAddForcePlayerA += mPlayerStrength;
            mKeyDownPlayerA = true;

            mEnergyPlayerA = Mathf.Clamp01(mEnergyPlayerA*mStaminaUsage);
        }
        else
        {
            mKeyDownPlayerA = false;
            mEnergyPlayerA = Mathf.Clamp01(mEnergyPlayerA+mStaminaRegen);
        }

        // The force gains mPlayerStrength on each held step and keeps 95% of itself per step. From
        // rest, one held step gives force 0.38, energy 0.99, velocity (0.38*0.99)*0.9 ≈ 0.339 and
        // height ≈ 0.169.
        mAddForcePlayerA = mAddForcePlayerA * 0.95f;
        // The -height term pulls the height back toward zero like a spring, and mDaempfung damps
        // the whole sum.
        mVelocityPlayerA = (mVelocityPlayerA + (mAddForcePlayerA * mEnergyPlayerA - mHeightPlayerA)) * mDaempfung;
        mHeightPlayerA = mVelocityPlayerA * mDelta + mHeightPlayerA;

        if (!mInputBlocked && Input.GetButton("PlayerAButton"))
        {
            mKeyDownPlayerB = true;
            mAddForcePlayerB += mPlayerStrength;

            mEnergyPlayerB = Mathf.Clamp01(mEnergyPlayerB*mStaminaUsage);
        }
        else
        {
            mKeyDownPlayerB = false;
            mEnergyPlayerB = Mathf.Clamp01(mEnergyPlayerB+mStaminaRegen);
        }

        mAddForcePlayerB = mAddForcePlayerB * 0.95f;
        mVelocityPlayerB = (mVelocityPlayerB + (mAddForcePlayerB * mEnergyPlayerB - mHeightPlayerB)) * mDaempfung;
        mHeightPlayerB = mVelocityPlayerB * mDelta + mHeightPlayerB;

        if (mWaveQueue != null)
        {
            mWaveQueue.PushHeightValuePlayerA(mHeightPlayerA);
        }

        if (mWaveQueue != null)
        {
            mWaveQueue.PushHeightValuePlayerB(mHeightPlayerB);
        }
    }

    private void InputTypeCUpdate()
    {
        // Blocked input returns before anything is pushed, so the queue stops advancing in TypeC.
        if (mInputBlocked)
        {
            return;
        }
        float deltaSpeed = 0.1f;
        float deltaStopSpeed = deltaSpeed * 0.25f;

        float invMaxAbsValuePlayerA = 1 - Mathf.Abs(mTimePlayerA);
        // The step scale runs from 1 at the centre to 0.5 at the ends. At |t| = 0.8 it is
        // (1-0.8)*0.5+0.5 = 0.6, which gives a step of 0.06.
        invMaxAbsValuePlayerA = invMaxAbsValuePlayerA * 0.5f + 0.5f;

        float invMaxAbsValuePlayerB = 1 - Mathf.Abs(mTimePlayerB);
        invMaxAbsValuePlayerB = invMaxAbsValuePlayerB * 0.5f + 0.5f;

        // This value is taken before the ramp below changes the time value.
        float currentAbsValuePlayerA = Mathf.Abs(mTimePlayerA);

        // A held button moves the value toward 1 and a released one toward -1, each clamped at its
        // end.
        if (Input.GetButton("PlayerAButton"))
        {
            mTimePlayerA = Mathf.Min(mTimePlayerA + (deltaSpeed * invMaxAbsValuePlayerA), 1);
        }
        else
        {
            mTimePlayerA = Mathf.Max(mTimePlayerA - (deltaSpeed * invMaxAbsValuePlayerA), -1);
        }

        if (Input.GetButton("PlayerBButton"))
        {
            mTimePlayerB = Mathf.Min(mTimePlayerB + (deltaSpeed * invMaxAbsValuePlayerB), 1);
        }
        else
        {
            mTimePlayerB = Mathf.Max(mTimePlayerB - (deltaSpeed * invMaxAbsValuePlayerB), -1);
        }

        // A space edge while A's value is between 0.8 and 0.95 raises the multiplier by 0.5, up to
        // 5. The multiplier then decays by one per second of physics time.
        if (currentAbsValuePlayerA >= 0.8f && currentAbsValuePlayerA < 0.95f)
        {
            if (mSpaceUp || mSpaceDown)
            {
                mMultiplicatorA = Mathf.Min(mMultiplicatorA + 0.5f, 5);
            }
        }
        mMultiplicatorA = Mathf.Max(mMultiplicatorA - Time.fixedDeltaTime, 0);
        Debug.Log(mMultiplicatorA);

        // The pushed heights span -2 to 2.
        float xStepPlayerA = mTimePlayerA * 2;

        float xStepPlayerB = mTimePlayerB * 2;

        if (mWaveQueue != null)
        {
            mWaveQueue.PushHeightValuePlayerA(xStepPlayerA);
            mWaveQueue.PushHeightValuePlayerB(xStepPlayerB);

        }
    }
    /// <summary>
    /// Resets only the TypeC ramp values and leaves spring heights and velocities unchanged.
    /// </summary>
    public void resetInputTime()
    {
        mTimePlayerA = 0;
        mTimePlayerB = 0;
    }
}
