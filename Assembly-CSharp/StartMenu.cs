/*
 * Runs a start menu with a quit confirmation dialog. Start hides the dialog and disables three
 * buttons. QuitPress shows the dialog and locks every menu button, NoQuitApp hides it and restores
 * the state Start set, and QuitApp ends the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartMenu : MonoBehaviour
{
    public Button startApp;
    public Button settings;
    public Button safetyInstructions;
    public Button videoTaperlock;
    public Button quitApp;
    public Canvas quitMenu;
    public Button noLeaveApp;
    public Button leaveApp;

    // Start is called before the first frame update
    void Start()
    {
        // GetComponent is called on each field here, so every field must be assigned in the
        // Inspector before Start runs.
        startApp = startApp.GetComponent<Button>();
        settings = settings.GetComponent<Button>();
        safetyInstructions = safetyInstructions.GetComponent<Button>();
        videoTaperlock = videoTaperlock.GetComponent<Button>();
        quitApp = quitApp.GetComponent<Button>();
        quitMenu = quitMenu.GetComponent<Canvas>();
        noLeaveApp = noLeaveApp.GetComponent<Button>();
        leaveApp = leaveApp.GetComponent<Button>();
        // After these lines, only the start and quit buttons can be pressed.
        quitMenu.enabled = false;
        safetyInstructions.interactable = false;
        videoTaperlock.interactable = false;
        settings.interactable = false;
    }

    public void StartApplication()
    {
        // Loads by build index, so the introduction must stay at index 1 in the build settings.
        SceneManager.LoadScene(1);
    }

    public void QuitPress()
    {
        quitMenu.enabled = true;
        startApp.interactable = false;
        settings.interactable = false;
        safetyInstructions.interactable = false;
        videoTaperlock.interactable = false;
        quitApp.interactable = false;
    }

    public void NoQuitApp()
    {
        quitMenu.enabled = false;
        startApp.interactable = true;
        // These three stay disabled so that cancelling returns to the state Start set, not to a
        // fully enabled menu.
        settings.interactable = false;
        safetyInstructions.interactable = false;
        videoTaperlock.interactable = false;
        quitApp.interactable = true;
    }

    public void QuitApp()
    {
        // Application.Quit has no effect in the Unity editor.
        Application.Quit();
    }
}
