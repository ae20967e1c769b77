using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TelsaVik;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scenes 0 to 4 built in code as the scene files would hold them: objects named as the scripts
/// find them, each script's inspector fields set to objects named after the fields, and buttons
/// wired to the scripts' methods.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The objects that TaskManagement finds by name, all below the image target.
    /// </summary>
    static readonly string[] guideObjects = {
        "key_MeasurementGap", "MeasurementBarFixedtoLoose", "key_MeasurementOverlap", "MeasurementBarLoosetoFixed",
        "PositioningFixedtoLoose", "SetBoltShaftFront", "SetBoltShaftBack", "RightShaftBoltBack", "LeftShaftBoltBack",
        "RightShaftBoltFront", "LeftShaftBoltFront", "SetBoltFront", "SetBoltBack", "LeftBoltBack", "RightBoltBack",
        "RightBoltFront", "LeftBoltFront", "SetArrowLooseAxBack", "SetArrowLooseAxFront", "ChainWheelSmall16VirtualModel",
        "key_CWSmallBoltFix2R", "key_CWSmallBoltFix1L", "key_CWSmallBoltLoose", "CWSmallBoltFix2R", "CWSmallBoltFix1L",
        "CWSmallBoltLoose", "arrowLeftTaperlock", "arrowRightTaperlock", "Meter", "LeftShaftBoltFront3DText",
        "RightShaftBoltFront3DText", "LeftShaftBoltBack3DText", "RightShaftBoltBack3DText", "SetBoltShaftFront3DText",
        "SetBoltShaftBack3DText", "TechnicalUnit"
    };

    /// <summary>
    /// The image target database shipped in StreamingAssets/TelsaVik.
    /// </summary>
    public const string TargetDatabase = "ChainDrive.db";

    /// <summary>
    /// Registers each scene's builder. The built player's data folder is the program's own, with
    /// its StreamingAssets beside it.
    /// </summary>
    public static void Register()
    {
        Application.dataPath = AppContext.BaseDirectory;
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        Host.RegisterScene(0, BuildStartMenu);
        Host.RegisterScene(1, BuildIntroduction);
        Host.RegisterScene(2, BuildGuide);
        Host.RegisterScene(3, BuildQuiz);
        Host.RegisterScene(4, BuildResults);
    }

    static void BuildStartMenu()
    {
        StartMenu menu = new GameObject("StartMenu").AddComponent<StartMenu>();
        SetFields(menu);
        menu.noLeaveApp.transform.parent = menu.quitMenu.transform;
        menu.leaveApp.transform.parent = menu.quitMenu.transform;
        menu.startApp.onClick.AddListener(menu.StartApplication);
        menu.quitApp.onClick.AddListener(menu.QuitPress);
        menu.noLeaveApp.onClick.AddListener(menu.NoQuitApp);
        menu.leaveApp.onClick.AddListener(menu.QuitApp);
        SetFields(new GameObject("PrivacyPolicy").AddComponent<PrivacyPolicyController>());
    }

    static void BuildIntroduction()
    {
        Introduction introduction = new GameObject("Introduction").AddComponent<Introduction>();
        new GameObject("next").AddComponent<Button>().onClick.AddListener(introduction.NextScen);
        new GameObject("TaperlockMovie").AddComponent<PlayTaperlockMovie>();
    }

    /// <summary>
    /// The guide over the AR view: the AR rig, the virtual objects below the image target, the
    /// animation manager and TaskManagement with its UI.
    /// </summary>
    static void BuildGuide()
    {
        GameObject imageTarget = BuildARRig(TargetDatabase).gameObject;
        foreach (string name in guideObjects)
        {
            GameObject virtualObject = new GameObject(name);
            virtualObject.transform.parent = imageTarget.transform;
            virtualObject.AddComponent<MeshRenderer>();
        }

        new GameObject("_AnimationManager").AddComponent<AnimationManager>();
        TaskManagement guide = new GameObject("TaskManagement").AddComponent<TaskManagement>();
        SetFields(guide);
        guide.remark.transform.parent = guide.remarkCanvas.transform;
        foreach (Component answer in new Component[] { guide.noButton, guide.noButtonText, guide.yesButton, guide.yesButtonText })
        {
            answer.transform.parent = guide.buttonCanvas.transform;
        }
        guide.backButton.onClick.AddListener(guide.BackStepButton);
        guide.noButton.onClick.AddListener(guide.NoStep);
        guide.yesButton.onClick.AddListener(guide.YesStep);
        guide.nextSubStepButton.onClick.AddListener(guide.SubStepsNextOne);
        guide.previousSubStepButton.onClick.AddListener(guide.SubStepsPreviousOne);
    }

    /// <summary>
    /// The AR rig: ARManager with the database activated, its child the Main Camera with the camera
    /// background below it, and the image target set to the database's first target.
    /// </summary>
    public static ImageTrackableBehaviour BuildARRig(string database)
    {
        GameObject arCamera = new GameObject("ARCamera");
        arCamera.AddComponent<ARManager>();
        arCamera.AddComponent<IDatabaseLoader>().ActivateDatabase(new List<string> { database });
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.transform.parent = arCamera.transform;
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<IDeviceCamera>();
        GameObject background = new GameObject("CameraBackground");
        background.transform.parent = mainCamera.transform;
        background.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
        background.AddComponent<ICameraBackgroundBehaviour>();

        ImageTrackableBehaviour target = new GameObject("ImageTarget").AddComponent<ImageTrackableBehaviour>();
        target.UpdateDatabaseInfo();
        target.SetGroupIndex(Array.IndexOf(target.DBNameList, database));
        target.gameObject.AddComponent<TrackableEventHandler>();
        return target;
    }

    /// <summary>
    /// Each answer toggle, answerNQk, is in the toggle group of its question, qk.
    /// </summary>
    static void BuildQuiz()
    {
        Quickquiz quiz = new GameObject("Quickquiz").AddComponent<Quickquiz>();
        SetFields(quiz);
        foreach (FieldInfo field in typeof(Quickquiz).GetFields())
        {
            if (field.FieldType == typeof(Toggle))
            {
                string groupName = "q" + field.Name.Substring(field.Name.IndexOf('Q') + 1);
                ((Toggle)field.GetValue(quiz)).group = (ToggleGroup)typeof(Quickquiz).GetField(groupName).GetValue(quiz);
            }
        }
        quiz.answersResult.onClick.AddListener(quiz.ResultsandAnswers);
        quiz.back.onClick.AddListener(quiz.BacktoExercise);
    }

    /// <summary>
    /// The results scene has no script of its own: a text for each answer that QuizResults holds.
    /// </summary>
    static void BuildResults()
    {
        for (int question = 1; question <= 10; question++)
        {
            string name = "answerQ" + question;
            new GameObject(name).AddComponent<Text>().text = (string)typeof(QuizResults).GetField(name).GetValue(null);
        }
    }

    /// <summary>
    /// Sets each of the script's component fields, as the inspector would, to a new object named
    /// after the field that holds a component of the field's type.
    /// </summary>
    static void SetFields(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                MethodInfo addComponent = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType);
                field.SetValue(script, addComponent.Invoke(new GameObject(field.Name), null));
            }
        }
    }
}
