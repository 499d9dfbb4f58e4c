using UnityEngine;

public class ExitGameBehaviour : MonoBehaviour
{
    /// <summary>
    /// An explicit constructor is unusual on a MonoBehaviour, because Unity creates components
    /// itself.
    /// </summary>
    public ExitGameBehaviour() { }

    public void Quit() {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }
}
