/*
 * Ends the running player through Application.Quit; the Unity editor ignores this call.
 */
using UnityEngine;

public class ExitGameBehaviour : MonoBehaviour
{
    public void Quit() {
        Application.Quit();
    }
}
