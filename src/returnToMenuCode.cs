/*
 * Unloads the scene at build index 2, then loads build index 0 in single mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class returnToMenuCode : MonoBehaviour
{
    // return to main menu
    public void ReturnToMenuScreen(){
        SceneManager.UnloadSceneAsync(2); 
        SceneManager.LoadScene(0);
    }
}
