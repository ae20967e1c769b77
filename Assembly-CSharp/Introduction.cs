using UnityEngine;
using UnityEngine.SceneManagement;


public class Introduction : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The index 2 depends on the order of scenes in the Build Settings.
    /// </summary>
    public void NextScen()
    {
        SceneManager.LoadScene(2);
    }

}
