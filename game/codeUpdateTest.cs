/*
 * Loads the AutoUpdate scene as soon as this component starts.
 */
using UnityEngine;

public class codeUpdateTest : MonoBehaviour
{
    private void Start()
    {
        // LoadLevel replaces the current scene with AutoUpdate.
        Application.LoadLevel("AutoUpdate");
    }
}
