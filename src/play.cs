/*
 * Button handler that loads the scene named in start, without showing an ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class play : MonoBehaviour
{
    public string start;

    public void on_click()
    {
         
        SceneManager.LoadScene(start);
    }

}
