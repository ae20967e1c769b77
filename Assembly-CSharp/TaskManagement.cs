/*
 * Drives a six-step walkthrough for aligning a chain drive. Start resolves the UI references and
 * looks up the scene's virtual parts by name, caching the rest positions of the parts that get
 * animated. Every frame, Update rebuilds the whole screen from currentStep and that step's own
 * sub-step counter: it writes the texts, shows or hides each part, tints the active instruction
 * and sets which buttons can be pressed. Through the animationStarted latch it starts at most one
 * animation per sub-step visit. The public handlers (sub-step next/previous, Yes, No and Back)
 * only change the counters or load another scene, and each clears the latch and stops running
 * animations so the next Update can start the new sub-step's animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The public Text, Canvas, Button and Toggle fields are linked in the Inspector. Each one is
/// dereferenced in Start or Update, so an unassigned one throws there and stops the rest of that
/// call.
/// </summary>
public class TaskManagement : MonoBehaviour {
  
	/// <summary>
	/// Panel texts that Update overwrites every frame. The title and description carry the step
	/// heading; the three instruction texts hold up to three instructions, and the one matching the
	/// current sub-step is tinted. tool1 to tool3 list the tools, result holds the step's closing
	/// question, subSteps shows the "k / n" position and subStepsInstructions the current
	/// sub-step's line.
	/// </summary>
	public Text titleTaskDescription, taskDescription, instructionText1, instructionText2, instructionText3, tool1, tool2, tool3, result, subSteps, subStepsInstructions;
  /// <summary>
  /// remarkCanvas is disabled in step 1 and enabled with a step-specific note in steps 2 to 6.
  /// buttonCanvas is enabled by every sub-step case in Update, and YesStep disables it only
  /// briefly.
  /// </summary>
  public Canvas remarkCanvas, buttonCanvas;
	public Text remark;
	/// <summary>
	/// Update only changes interactable on these. previousSubStepButton is off on each step's first
	/// sub-step and nextSubStepButton is off on each step's last. yesButton is on only on the last
	/// sub-step of a step, and noButton only on the last sub-step of steps 2, 4 and 5.
	/// </summary>
	public Button backButton, noButton, yesButton, stepBackButton, nextSubStepButton, previousSubStepButton;
	/// <summary>
	/// Labels of the back, no and yes buttons. Update blanks the no and yes labels while those
	/// buttons are not interactable and writes the step-specific answer when they are.
	/// </summary>
	public Text backButtonText, noButtonText, yesButtonText;

  /// <summary>
  /// Virtual scene parts, looked up by exact name in Start and then shown or hidden by Update. At
  /// each bearing corner, steps 5 and 6 show the key object and hide the static bolt at the same
  /// corner, so only one of the pair is visible there.
  /// </summary>
  GameObject keyMeasurementGap, measurementBarFixedtoLoose, keyMeasurementOverlap, measurementBarLoosetoFixed;
  GameObject positioningFixedtoLoose, keyBearingLooseAxFrontSetUp, keyBearingLooseAxBackSetUp, keyBearingRightBack, keyBearingLeftBack;
  GameObject keyBearingRightFront, keyBearingLeftFront, boltSetFront, boltSetBack, boltBearingRightBack, boltBearingLeftBack;
  GameObject boltBearingRightFront, boltBearingLeftFront, arrowsSetLooseAxBack, arrowsSetLooseAxFront, virtualTaperlock;
  GameObject keyCWSmallBoltFix2R, keyCWSmallBoltFix1L, keyCWSmallBoltLoose, cwSmallBoltFix2R, cwSmallBoltFix1L, cwSmallBoltLoose;
  GameObject arrowLeftTaperlock, arrowRightTaperlock, meters, leftShaftBoltFront3DText, rightShaftBoltFront3DText, leftShaftBoltBack3DText;
  GameObject rightShaftBoltBack3DText, setBoltShaftFront3DText, setBoltShaftBack3DText;
  /// <summary>
  /// Runs the part animations. It is found in Start on the object named _AnimationManager. The
  /// Animation* helpers call StartAnimation, and every handler that changes a counter calls
  /// StopAllAnimations.
  /// </summary>
  AnimationManager animationManager;
	/// <summary>
	/// Its isOn state is copied onto technicalUnit's active state at the end of each Update.
	/// </summary>
	public Toggle virtualOverlay;
  /// <summary>
  /// Found by name in Start, so it must be active then. From the first Update on, it is active
  /// exactly when virtualOverlay is on.
  /// </summary>
  GameObject technicalUnit;

  /// <summary>
  /// currentStep selects the step (1 to 6), and subStepN is the position inside step N; all start
  /// at 1. Each step keeps its own counter, so changing steps keeps a sub-step unless a handler
  /// resets it. SubStepsNextOne and SubStepsPreviousOne change only the counter of the current
  /// step.
  /// </summary>
  int currentStep = 1, subStep1 = 1, subStep2 = 1, subStep3 = 1, subStep4 = 1, subStep5 = 1, subStep6 = 1;
  /// <summary>
  /// Local positions recorded in Start before any animation has run. Update and YesStep write them
  /// back to return an animated bar or bolt to rest. For example, step 1 sub-step 2 restores
  /// cwSmallBoltFix2R after sub-step 1 has animated it.
  /// </summary>
  Vector3 positionMeasurementBarFixedtoLoose, positionMeasurementBarLoosetoFixed, positioncwSmallBoltFix2R, positioncwSmallBoltFix1L, positioncwSmallBoltLoose;
  /// <summary>
  /// Latch that lets a sub-step start its animation only once. Update sets it right after calling
  /// an Animation* helper, and each handler that changes the step or sub-step clears it. Without
  /// it, StartAnimation would be called again on every frame the sub-step is shown.
  /// </summary>
  bool animationStarted;

	// Use this for initialization
	void Start () {
		//Make strings available
		titleTaskDescription = titleTaskDescription.GetComponent<Text> ();
		// Each Inspector reference is replaced with the same-typed component fetched from its own
		// GameObject. With one such component on the object, this returns the same reference.
		taskDescription = taskDescription.GetComponent<Text> ();
		instructionText1 = instructionText1.GetComponent<Text> ();
		instructionText2 = instructionText2.GetComponent<Text> ();
		instructionText3 = instructionText3.GetComponent<Text> ();
		tool1 = tool1.GetComponent<Text> ();
		tool2 = tool2.GetComponent<Text> ();
		tool3 = tool3.GetComponent<Text> ();
		result = result.GetComponent<Text> ();
    subSteps = subSteps.GetComponent<Text> ();
    subStepsInstructions = subStepsInstructions.GetComponent<Text> ();
    remarkCanvas = remarkCanvas.GetComponent<Canvas> ();
		remark = remark.GetComponent<Text> ();
    buttonCanvas = buttonCanvas.GetComponent<Canvas> ();
		noButton = noButton.GetComponent<Button> ();
		noButtonText = noButtonText.GetComponent<Text> ();
		yesButton = yesButton.GetComponent<Button> ();
		yesButtonText = yesButtonText.GetComponent<Text> ();
    stepBackButton = stepBackButton.GetComponent<Button> ();
    nextSubStepButton = nextSubStepButton.GetComponent<Button> ();
    previousSubStepButton = previousSubStepButton.GetComponent<Button> ();

    //Make virtualContent available
    keyMeasurementGap = GameObject.Find ("key_MeasurementGap");
    // GameObject.Find only returns active objects, so each named part must be active in the scene
    // when Start runs. A missing or inactive one leaves its field null, and the first SetActive on
    // it in Update throws. Update hides many of these parts, so a lookup repeated after the first
    // Update would miss any part it has hidden.
    measurementBarFixedtoLoose = GameObject.Find ("MeasurementBarFixedtoLoose");
    // The rest position is read right after the lookup, before any animation can move the bar.
    // Step 2 sub-step 3 writes it back.
    positionMeasurementBarFixedtoLoose = measurementBarFixedtoLoose.transform.localPosition;
    keyMeasurementOverlap = GameObject.Find ("key_MeasurementOverlap");
    measurementBarLoosetoFixed = GameObject.Find ("MeasurementBarLoosetoFixed");
    positionMeasurementBarLoosetoFixed = measurementBarLoosetoFixed.transform.localPosition;
    positioningFixedtoLoose = GameObject.Find ("PositioningFixedtoLoose");
    keyBearingLooseAxFrontSetUp = GameObject.Find ("SetBoltShaftFront");
    keyBearingLooseAxBackSetUp = GameObject.Find ("SetBoltShaftBack");
    keyBearingRightBack = GameObject.Find("RightShaftBoltBack");
    keyBearingLeftBack = GameObject.Find("LeftShaftBoltBack");
    keyBearingRightFront = GameObject.Find("RightShaftBoltFront");
    keyBearingLeftFront = GameObject.Find("LeftShaftBoltFront");
    boltSetFront = GameObject.Find("SetBoltFront");
    boltSetBack = GameObject.Find("SetBoltBack");
    boltBearingLeftBack = GameObject.Find("LeftBoltBack");
    boltBearingRightBack = GameObject.Find("RightBoltBack");
    boltBearingLeftBack = GameObject.Find("LeftBoltBack");
    boltBearingRightFront = GameObject.Find("RightBoltFront");
    boltBearingLeftFront = GameObject.Find("LeftBoltFront");
    arrowsSetLooseAxBack = GameObject.Find ("SetArrowLooseAxBack");
    arrowsSetLooseAxFront = GameObject.Find ("SetArrowLooseAxFront");
    virtualTaperlock = GameObject.Find ("ChainWheelSmall16VirtualModel");
    keyCWSmallBoltFix2R = GameObject.Find ("key_CWSmallBoltFix2R");
    keyCWSmallBoltFix1L = GameObject.Find ("key_CWSmallBoltFix1L");
    keyCWSmallBoltLoose = GameObject.Find ("key_CWSmallBoltLoose");
    cwSmallBoltFix2R = GameObject.Find ("CWSmallBoltFix2R");
    // Rest positions of the three taperlock bolts. Step 1 and step 3 sub-steps, and YesStep,
    // restore them after an animation has moved a bolt.
    positioncwSmallBoltFix2R = cwSmallBoltFix2R.transform.localPosition;
    cwSmallBoltFix1L = GameObject.Find ("CWSmallBoltFix1L");
    positioncwSmallBoltFix1L = cwSmallBoltFix1L.transform.localPosition;
    cwSmallBoltLoose = GameObject.Find ("CWSmallBoltLoose");
    positioncwSmallBoltLoose = cwSmallBoltLoose.transform.localPosition;
    arrowLeftTaperlock = GameObject.Find ("arrowLeftTaperlock");
    arrowRightTaperlock = GameObject.Find ("arrowRightTaperlock");
    meters = GameObject.Find ("Meter");
    leftShaftBoltFront3DText = GameObject.Find ("LeftShaftBoltFront3DText");
    rightShaftBoltFront3DText = GameObject.Find ("RightShaftBoltFront3DText");
    leftShaftBoltBack3DText = GameObject.Find ("LeftShaftBoltBack3DText");
    rightShaftBoltBack3DText = GameObject.Find ("RightShaftBoltBack3DText");
    setBoltShaftFront3DText = GameObject.Find ("SetBoltShaftFront3DText");
    setBoltShaftBack3DText = GameObject.Find ("SetBoltShaftBack3DText");
    // Find and GetComponent are chained, so if the _AnimationManager object is absent this line
    // throws and the remaining lines of Start do not run. If the object exists without the
    // component, animationManager stays null and the later StartAnimation and StopAllAnimations
    // calls fail instead.
    animationManager = GameObject.Find ("_AnimationManager").GetComponent<AnimationManager>();
    virtualOverlay = virtualOverlay.GetComponent<Toggle> ();
    // Looked up while still active. From the first Update on, its active state follows the
    // virtualOverlay toggle.
    technicalUnit = GameObject.Find ("TechnicalUnit");
	}
	
	/// <summary>
	/// Rebuilds the full screen every frame from currentStep and that step's counter, so the
	/// handlers only need to change counters and the next frame shows the result. The step's shared
	/// texts are written first. The inner switch then sets the sub-step's line, part visibility,
	/// instruction tint, optional animation start and button states. A counter with no matching
	/// case leaves those items as the previous frame left them.
	/// </summary>
	void Update () {
    switch (currentStep) {
      case 1:
			// Step 1's heading, instructions, tools and closing question are written every frame
			// whatever subStep1 is; only the part inside the inner switch depends on it.
			titleTaskDescription.text = "Step 1: Position the chain wheels as close as possible to the bearings";
			taskDescription.text = "Position the chain wheels as close as possible to the bearings to minimize metal fatigue of the shafts.";

      // Step 1 is the only step that hides the remark canvas; steps 2 to 6 enable it and set
      // remark.text.
      remarkCanvas.enabled = false;

			instructionText1.text = "1) Loosen both taperlocks";
			instructionText2.text = "2) Move both chain wheels as close as possible to the bearings";
			instructionText3.text = "3) Fasten both taperlocks but still movable by hand";

			tool1.text = "1) Allen key 3";
			tool2.text = "2) Allen key 5";
			tool3.text = string.Empty;

			result.text = "Both chain wheels positioned as close as possible to the bearings?";
        // Six sub-steps. The digit before the dot in each label picks the tinted instruction: 1.1
        // to 1.3 tint instructionText1, 2.1 tints instructionText2, and 3.1 and 3.2 tint
        // instructionText3.
        switch (subStep1) {
          case 1:
          // The "k / n" label is a literal in each case. Adding or removing a sub-step means
          // editing every label of the step, along with the case that enables yesButton and
          // disables next.
          subSteps.text = "1 / 6";
          subStepsInstructions.text = "1.1) Partially loosen the 1st allen bolt of both taperlocks";

          // This case sets the visibility of every part found in Start explicitly, so what shows
          // does not depend on which sub-step or step was shown before.
          keyMeasurementGap.SetActive (false);
          measurementBarFixedtoLoose.SetActive (false);
          keyMeasurementOverlap.SetActive (false);
          measurementBarLoosetoFixed.SetActive (false);

          positioningFixedtoLoose.SetActive (false);
          keyBearingLooseAxFrontSetUp.SetActive (false);
          keyBearingLooseAxBackSetUp.SetActive (false);
          keyBearingRightBack.SetActive (false);
          keyBearingLeftBack.SetActive (false);
          keyBearingRightFront.SetActive (false);
          keyBearingLeftFront.SetActive (false);
          // The static bearing and adjustment bolts stay visible through steps 1 to 4. Only steps
          // 5 and 6 hide one of them while its key is shown.
          boltSetBack.SetActive (true);
          boltSetFront.SetActive (true);
          boltBearingRightBack.SetActive (true);
          boltBearingLeftBack.SetActive (true);
          boltBearingRightFront.SetActive (true);
          boltBearingLeftFront.SetActive (true);

          arrowsSetLooseAxBack.SetActive (false);
          arrowsSetLooseAxFront.SetActive (false);
          // The virtual taperlock model and its bolts are shown in sub-steps 1 to 3 and 5 to 6.
          // Sub-step 4 hides them and shows the two taperlock arrows instead.
          virtualTaperlock.SetActive (true);
          // Only the 2R key is shown, matching the bolt that is animated below.
          keyCWSmallBoltFix2R.SetActive (true);
          keyCWSmallBoltFix1L.SetActive (false);
          keyCWSmallBoltLoose.SetActive (false);
          cwSmallBoltFix2R.SetActive (true);
          cwSmallBoltFix1L.SetActive (true);
          cwSmallBoltLoose.SetActive (false);

          // cwSmallBoltFix2R was activated just above, so the activeSelf test passes and the latch
          // alone decides. The animation starts on the first frame of this sub-step and not again
          // until a handler clears animationStarted.
          if (cwSmallBoltFix2R.activeSelf && !animationStarted) {
            AnimationSmallTaperlock2ROut ();
            animationStarted = true;
          }

          arrowLeftTaperlock.SetActive (false);
          arrowRightTaperlock.SetActive (false);
          meters.SetActive (false);
          leftShaftBoltFront3DText.SetActive (false);
          rightShaftBoltFront3DText.SetActive (false);
          leftShaftBoltBack3DText.SetActive (false);
          rightShaftBoltBack3DText.SetActive (false);
          setBoltShaftFront3DText.SetActive (false);
          setBoltShaftBack3DText.SetActive (false);

					// Light red (1, 0.4, 0.4) marks the instruction the current sub-step belongs
					// to. The other two are set back to white because other sub-steps tint the
					// same Text objects differently.
					instructionText1.color = new Color(1, 0.4f, 0.4f);
					instructionText2.color = new Color (1, 1, 1);
					instructionText3.color = new Color (1, 1, 1);

          // Enabled again on every frame this sub-step is shown, which undoes YesStep's brief
          // disable as soon as Update runs.
          buttonCanvas.enabled = true;
          // On the first sub-step there is nothing earlier inside the step; backButton, whose
          // label names the target, is the way back.
          previousSubStepButton.interactable = false;
					backButton.interactable = true;
					// From step 1 the back button leaves the walkthrough: BackStepButton loads
					// scene index 1 when currentStep is 1.
					backButtonText.text = "Take me back to the Introduction Page";
					noButton.interactable = false;
					noButtonText.text = string.Empty;
					yesButton.interactable = false;
					yesButtonText.text = string.Empty;
					nextSubStepButton.interactable = true;
          break;
          case 2:
          // Puts the 2R bolt, which sub-step 1 animated, back at its Start position. The position
          // is written on every frame this sub-step is shown.
          cwSmallBoltFix2R.transform.localPosition = positioncwSmallBoltFix2R;

          subSteps.text = "2 / 6";
          subStepsInstructions.text = "1.2) Unscrew the 2nd allen bolt completely out of both taperlocks";

          keyMeasurementGap.SetActive (false);
          measurementBarFixedtoLoose.SetActive (false);
          keyMeasurementOverlap.SetActive (false);
          measurementBarLoosetoFixed.SetActive (false);

          positioningFixedtoLoose.SetActive (false);
          keyBearingLooseAxFrontSetUp.SetActive (false);
          keyBearingLooseAxBackSetUp.SetActive (false);
          keyBearingRightBack.SetActive (false);
          keyBearingLeftBack.SetActive (false);
          keyBearingRightFront.SetActive (false);
          keyBearingLeftFront.SetActive (false);
          boltSetBack.SetActive (true);
          boltSetFront.SetActive (true);
          boltBearingRightBack.SetActive (true);
          boltBearingLeftBack.SetActive (true);
          boltBearingRightFront.SetActive (true);
          boltBearingLeftFront.SetActive (true);

          arrowsSetLooseAxBack.SetActive (false);
          arrowsSetLooseAxFront.SetActive (false);
          virtualTaperlock.SetActive (true);
          keyCWSmallBoltFix2R.SetActive (false);
          keyCWSmallBoltFix1L.SetActive (true);
          keyCWSmallBoltLoose.SetActive (false);
          cwSmallBoltFix2R.SetActive (true);
          cwSmallBoltFix1L.SetActive (true);
          cwSmallBoltLoose.SetActive (false);

          // Starts the 1L bolt's big-bolt screw-out once per visit, under the same latch rule as
          // sub-step 1.
          if (cwSmallBoltFix1L.activeSelf && !animationStarted) {
            AnimationBigTaperlock1LOut ();
            animationStarted = true;
          }

          arrowLeftTaperlock.SetActive (false);
          arrowRightTaperlock.SetActive (false);
          meters.SetActive (false);
          leftShaftBoltFront3DText.SetActive (false);
          rightShaftBoltFront3DText.SetActive (false);
          leftShaftBoltBack3DText.SetActive (false);
          rightShaftBoltBack3DText.SetActive (false);
          setBoltShaftFront3DText.SetActive (false);
          setBoltShaftBack3DText.SetActive (false);

          instructionText1.color = new Color (1, 0.4f, 0.4f);
          instructionText2.color = new Color (1, 1, 1);
          instructionText3.color = new Color (1, 1, 1);

          buttonCanvas.enabled = true;
          previousSubStepButton.interactable = true;
          backButton.interactable = true;
          backButtonText.text = "Take me back to the Introduction Page";
          noButton.interactable = false;
          noButtonText.text = string.Empty;
          yesButton.interactable = false;
          yesButtonText.text = string.Empty;
          nextSubStepButton.interactable = true;
          break;
          case 3:
          // Restores the 1L bolt that sub-step 2 animated, before the loose bolt takes over in
          // this sub-step.
          cwSmallBoltFix1L.transform.localPosition = positioncwSmallBoltFix1L;

          subSteps.text = "3 / 6";
          subStepsInstructions.text = "1.3) Screw the 2nd allen bolt back in both taperlocks to loosen taperlock";

          keyMeasurementGap.SetActive (false);
          measurementBarFixedtoLoose.SetActive (false);
          keyMeasurementOverlap.SetActive (false);
          measurementBarLoosetoFixed.SetActive (false);

          positioningFixedtoLoose.SetActive (false);
          keyBearingLooseAxFrontSetUp.SetActive (false);
          keyBearingLooseAxBackSetUp.SetActive (false);
          keyBearingRightBack.SetActive (false);
          keyBearingLeftBack.SetActive (false);
          keyBearingRightFront.SetActive (false);
          keyBearingLeftFront.SetActive (false);
          boltSetBack.SetActive (true);
          boltSetFront.SetActive (true);
          boltBearingRightBack.SetActive (true);
          boltBearingLeftBack.SetActive (true);
          boltBearingRightFront.SetActive (true);
          boltBearingLeftFront.SetActive (true);

          arrowsSetLooseAxBack.SetActive (false);
          arrowsSetLooseAxFront.SetActive (false);
          virtualTaperlock.SetActive (true);
          keyCWSmallBoltFix2R.SetActive (false);
          keyCWSmallBoltFix1L.SetActive (false);
          keyCWSmallBoltLoose.SetActive (true);
          cwSmallBoltFix2R.SetActive (true);
          // For the screw-in here and the screw-out in sub-step 5, the 1L bolt model is hidden and
          // cwSmallBoltLoose is shown instead, while the 2R bolt stays visible.
          cwSmallBoltFix1L.SetActive (false);
          cwSmallBoltLoose.SetActive (true);

          // Animates cwSmallBoltLoose with the big-bolt screw-in type.
          if (cwSmallBoltLoose.activeSelf && !animationStarted) {
            AnimationBigTaperlockLooseIn ();
            animationStarted = true;
          }

          arrowLeftTaperlock.SetActive (false);
          arrowRightTaperlock.SetActive (false);
          meters.SetActive (false);
          leftShaftBoltFront3DText.SetActive (false);
          rightShaftBoltFront3DText.SetActive (false);
          leftShaftBoltBack3DText.SetActive (false);
          rightShaftBoltBack3DText.SetActive (false);
          setBoltShaftFront3DText.SetActive (false);
          setBoltShaftBack3DText.SetActive (false);

          instructionText1.color = new Color (1, 0.4f, 0.4f);
          instructionText2.color = new Color (1, 1, 1);
          instructionText3.color = new Color (1, 1, 1);
          
          buttonCanvas.enabled = true;
          previousSubStepButton.interactable = true;
					backButton.interactable = true;
					backButtonText.text = "Take me back to the Introduction Page";
					noButton.interactable = false;
					noButtonText.text = string.Empty;
					yesButton.interactable = false;
					yesButtonText.text = string.Empty;
					nextSubStepButton.interactable = true;
          break;
          case 4:
          // Restores cwSmallBoltLoose after sub-step 3. It is written every frame here even though
          // the bolt is hidden, so sub-step 5 starts its animation from rest when entered from
          // this sub-step.
          cwSmallBoltLoose.transform.localPosition = positioncwSmallBoltLoose;

          subSteps.text = "4 / 6";
          subStepsInstructions.text = "2.1) Position both chain wheels as close as possible to their bearings";

          keyMeasurementGap.SetActive (false);
          measurementBarFixedtoLoose.SetActive (false);
          keyMeasurementOverlap.SetActive (false);
          measurementBarLoosetoFixed.SetActive (false);

          positioningFixedtoLoose.SetActive (false);
          keyBearingLooseAxFrontSetUp.SetActive (false);
          keyBearingLooseAxBackSetUp.SetActive (false);
          keyBearingRightBack.SetActive (false);
          keyBearingLeftBack.SetActive (false);
          keyBearingRightFront.SetActive (false);
          keyBearingLeftFront.SetActive (false);
          boltSetBack.SetActive (true);
          boltSetFront.SetActive (true);
          boltBearingRightBack.SetActive (true);
          boltBearingLeftBack.SetActive (true);
          boltBearingRightFront.SetActive (true);
          boltBearingLeftFront.SetActive (true);

          arrowsSetLooseAxBack.SetActive (false);
          arrowsSetLooseAxFront.SetActive (false);
          // Sub-step 4 is the only step 1 screen without the taperlock model. The two taperlock
          // arrows are shown instead and no animation is started.
          virtualTaperlock.SetActive (false);
          keyCWSmallBoltFix2R.SetActive (false);
          keyCWSmallBoltFix1L.SetActive (false);
          keyCWSmallBoltLoose.SetActive (false);
          cwSmallBoltFix2R.SetActive (false);
          cwSmallBoltFix1L.SetActive (false);
          cwSmallBoltLoose.SetActive (false);
          arrowLeftTaperlock.SetActive (true);
          arrowRightTaperlock.SetActive (true);
          meters.SetActive (false);
          leftShaftBoltFront3DText.SetActive (false);
          rightShaftBoltFront3DText.SetActive (false);
          leftShaftBoltBack3DText.SetActive (false);
          rightShaftBoltBack3DText.SetActive (false);
          setBoltShaftFront3DText.SetActive (false);
          setBoltShaftBack3DText.SetActive (false);

          // Label 2.1 belongs to the second instruction, so instructionText2 is tinted.
          instructionText1.color = new Color (1, 1, 1);
          instructionText2.color = new Color (1, 0.4f, 0.4f);
          instructionText3.color = new Color (1, 1, 1);

          buttonCanvas.enabled = true;
          previousSubStepButton.interactable = true;
          backButton.interactable = true;
          backButtonText.text = "Take me back to the Introduction Page";
          noButton.interactable = false;
          noButtonText.text = string.Empty;
          yesButton.interactable = false;
          yesButtonText.text = string.Empty;
          nextSubStepButton.interactable = true;
          break;
          case 5:
          // No position reset is needed here: sub-steps 4 and 6 both write cwSmallBoltLoose's rest
          // position every frame, so it is at rest whichever neighbour this sub-step is entered
          // from.
          subSteps.text = "5 / 6";
          subStepsInstructions.text = "3.1) Unscrew back the 2nd allen bolt completely out of both taperlocks";

          keyMeasurementGap.SetActive (false);
          measurementBarFixedtoLoose.SetActive (false);
          keyMeasurementOverlap.SetActive (false);
          measurementBarLoosetoFixed.SetActive (false);

          positioningFixedtoLoose.SetActive (false);
          keyBearingLooseAxFrontSetUp.SetActive (false);
          keyBearingLooseAxBackSetUp.SetActive (false);
          keyBearingRightBack.SetActive (false);
          keyBearingLeftBack.SetActive (false);
          keyBearingRightFront.SetActive (false);
          keyBearingLeftFront.SetActive (false);
          boltSetBack.SetActive (true);
          boltSetFront.SetActive (true);
          boltBearingRightBack.SetActive (true);
          boltBearingLeftBack.SetActive (true);
          boltBearingRightFront.SetActive (true);
          boltBearingLeftFront.SetActive (true);

          arrowsSetLooseAxBack.SetActive (false);
          arrowsSetLooseAxFront.SetActive (false);
          virtualTaperlock.SetActive (true);
          keyCWSmallBoltFix2R.SetActive (false);
          keyCWSmallBoltFix1L.SetActive (false);
          keyCWSmallBoltLoose.SetActive (true);
          cwSmallBoltFix2R.SetActive (true);
          cwSmallBoltFix1L.SetActive (false);
          cwSmallBoltLoose.SetActive (true);

          // Same loose bolt as sub-step 3, but with the big-bolt screw-out type.
          if (cwSmallBoltLoose.activeSelf && !animationStarted) {
            AnimationBigTaperlockLooseOut ();
            animationStarted = true;
          }

          arrowLeftTaperlock.SetActive (false);
          arrowRightTaperlock.SetActive (false);
          meters.SetActive (false);
          leftShaftBoltFront3DText.SetActive (false);
          rightShaftBoltFront3DText.SetActive (false);
          leftShaftBoltBack3DText.SetActive (false);
          rightShaftBoltBack3DText.SetActive (false);
          setBoltShaftFront3DText.SetActive (false);
          setBoltShaftBack3DText.SetActive (false);

          instructionText1.color = new Color (1, 1, 1);
          instructionText2.color = new Color (1, 1, 1);
          // Labels 3.1 and 3.2 belong to the third instruction, so instructionText3 is tinted here
          // and in sub-step 6.
          instructionText3.color = new Color (1, 0.4f, 0.4f);

          buttonCanvas.enabled = true;
          previousSubStepButton.interactable = true;
          backButton.interactable = true;
          backButtonText.text = "Take me back to the Introduction Page";
          noButton.interactable = false;
          noButtonText.text = string.Empty;
          yesButton.interactable = false;
          yesButtonText.text = string.Empty;
          nextSubStepButton.interactable = true;
          break;
          case 6:
          // Restores cwSmallBoltLoose after sub-step 5's animation, before the 1L bolt is shown
          // again.
          cwSmallBoltLoose.transform.localPosition = positioncwSmallBoltLoose;

          subSteps.text = "6 / 6";
          subStepsInstructions.text = "3.2) Screw the 2nd allen bolt back in both taperlocks to tighten taperlock (but still movable by hand)";

          keyMeasurementGap.SetActive (false);
          measurementBarFixedtoLoose.SetActive (false);
          keyMeasurementOverlap.SetActive (false);
          measurementBarLoosetoFixed.SetActive (false);

          positioningFixedtoLoose.SetActive (false);
          keyBearingLooseAxFrontSetUp.SetActive (false);
          keyBearingLooseAxBackSetUp.SetActive (false);
          keyBearingRightBack.SetActive (false);
          keyBearingLeftBack.SetActive (false);
          keyBearingRightFront.SetActive (false);
          keyBearingLeftFront.SetActive (false);
          boltSetBack.SetActive (true);
          boltSetFront.SetActive (true);
          boltBearingRightBack.SetActive (true);
          boltBearingLeftBack.SetActive (true);
          boltBearingRightFront.SetActive (true);
          boltBearingLeftFront.SetActive (true);

          arrowsSetLooseAxBack.SetActive (false);
          arrowsSetLooseAxFront.SetActive (false);
          virtualTaperlock.SetActive (true);
          keyCWSmallBoltFix2R.SetActive (false);
          keyCWSmallBoltFix1L.SetActive (true);
          keyCWSmallBoltLoose.SetActive (false);
          cwSmallBoltFix2R.SetActive (true);
          cwSmallBoltFix1L.SetActive (true);
          cwSmallBoltLoose.SetActive (false);

          // Big-bolt screw-in of the 1L bolt. When step 1 is left, YesStep restores this bolt and
          // the 2R bolt to their rest positions.
          if (cwSmallBoltFix1L.activeSelf && !animationStarted) {
            AnimationBigTaperlock1LIn ();
            animationStarted = true;
          }

          arrowLeftTaperlock.SetActive (false);
          arrowRightTaperlock.SetActive (false);
          meters.SetActive (false);
          leftShaftBoltFront3DText.SetActive (false);
          rightShaftBoltFront3DText.SetActive (false);
          leftShaftBoltBack3DText.SetActive (false);
          rightShaftBoltBack3DText.SetActive (false);
          setBoltShaftFront3DText.SetActive (false);
          setBoltShaftBack3DText.SetActive (false);

          instructionText1.color = new Color (1, 1, 1);
          instructionText2.color = new Color (1, 1, 1);
          instructionText3.color = new Color (1, 0.4f, 0.4f);

          buttonCanvas.enabled = true;
          previousSubStepButton.interactable = true;
					backButton.interactable = true;
					backButtonText.text = "Take me back to the Introduction Page";
					noButton.interactable = false;
					noButtonText.text = string.Empty;
					// On the last sub-step of step 1 only the yes answer is offered, and YesStep
					// moves on to step 2. Next is disabled, which keeps subStep1 from going past 6
					// through that button.
					yesButton.interactable = true;
					yesButtonText.text = "Yes, both chain wheels are against their bearings";
					nextSubStepButton.interactable = false;
          break;
        }
		break;
		case 2:
		// Step 2 is a measurement with a branch. Its last sub-step offers yes (overlap exactly 3
		// mm), where YesStep jumps to step 4, or no, where NoStep goes to step 3 for the
		// alignment.
		titleTaskDescription.text = "Step 2: MEASURE from the FIXED shaft to the LOOSE shaft";
		taskDescription.text = "measure from the fixed shaft to the loose shaft. Make sure you DON'T touch the chain wheel/taperlock of the loose shaft with the alignment bar.";

      // Enabled from step 2 on, with remark.text rewritten every frame alongside it.
      remarkCanvas.enabled = true;
		remark.text = "Stay with the alignment bar in front or above both chain wheels/taperlocks.\n\nWhen the alignment bar is on both chain wheels/taperlocks, the alignment error is not visible.\n\nThe chain wheel shifts a little when tightening the taperlock. Therefore tighten the taperlock until it clamps on the shaft but still can be moved by hand.";

		instructionText1.text = "1) Measure the difference in flange width of both chain wheels";
		instructionText2.text = "2) Position the alignment bar";
		instructionText3.text = "3) Measure the overlap of the bar";

		tool1.text = "1) Measurer";
		tool2.text = "2) Alignment bar";
		tool3.text = string.Empty;

		// The closing question matches the yes and no labels of sub-step 3.
		result.text = "Is the overlap with the bar 3mm?";
		// Three sub-steps, each tinting the instruction whose number matches its label prefix:
		// 1.1, 2.1 and 3.1.
		switch (subStep2) {
			case 1:
			subSteps.text = "1 / 3";
			subStepsInstructions.text = "1.1) Measure flange width of both chain wheels";

      keyMeasurementGap.SetActive (false);
      measurementBarFixedtoLoose.SetActive (false);
      keyMeasurementOverlap.SetActive (false);
      measurementBarLoosetoFixed.SetActive (false);

      positioningFixedtoLoose.SetActive (false);
      keyBearingLooseAxFrontSetUp.SetActive (false);
      keyBearingLooseAxBackSetUp.SetActive (false);
      keyBearingRightBack.SetActive (false);
      keyBearingLeftBack.SetActive (false);
      keyBearingRightFront.SetActive (false);
      keyBearingLeftFront.SetActive (false);
      boltSetBack.SetActive (true);
      boltSetFront.SetActive (true);
      boltBearingRightBack.SetActive (true);
      boltBearingLeftBack.SetActive (true);
      boltBearingRightFront.SetActive (true);
      boltBearingLeftFront.SetActive (true);

      arrowsSetLooseAxBack.SetActive (false);
      arrowsSetLooseAxFront.SetActive (false);
			virtualTaperlock.SetActive (false);
      keyCWSmallBoltFix2R.SetActive (false);
      keyCWSmallBoltFix1L.SetActive (false);
      keyCWSmallBoltLoose.SetActive (false);
      cwSmallBoltFix2R.SetActive (false);
      cwSmallBoltFix1L.SetActive (false);
      cwSmallBoltLoose.SetActive (false);
      arrowLeftTaperlock.SetActive (false);
      arrowRightTaperlock.SetActive (false);
      // Only this sub-step shows the meters part, alongside the flange-width measurement
      // instruction.
      meters.SetActive (true);
      leftShaftBoltFront3DText.SetActive (false);
      rightShaftBoltFront3DText.SetActive (false);
      leftShaftBoltBack3DText.SetActive (false);
      rightShaftBoltBack3DText.SetActive (false);
      setBoltShaftFront3DText.SetActive (false);
      setBoltShaftBack3DText.SetActive (false);

			instructionText1.color = new Color(1, 0.4f, 0.4f);
			instructionText2.color = new Color (1, 1, 1);
			instructionText3.color = new Color (1, 1, 1);

      buttonCanvas.enabled = true;
      // First sub-step of step 2: previous is off, and the back button returns to step 1 through
      // BackStepButton.
      previousSubStepButton.interactable = false;
			backButton.interactable = true;
			backButtonText.text = "Take me back to Step 1";
			noButton.interactable = false;
			noButtonText.text = string.Empty;
			yesButton.interactable = false;
			yesButtonText.text = string.Empty;
			nextSubStepButton.interactable = true;
			break;
			case 2:
      subSteps.text = "2 / 3";
			subStepsInstructions.text = "2.1) Position alignment bar (from fixed to loose)";

      keyMeasurementGap.SetActive (false);
      measurementBarFixedtoLoose.SetActive (true);
      keyMeasurementOverlap.SetActive (false);
      measurementBarLoosetoFixed.SetActive (false);

      positioningFixedtoLoose.SetActive (false);
      // The fixed-to-loose bar was activated just above, so this check starts its MeasurementBar
      // animation on the first frame of the visit. Its position among the other lines only depends
      // on that activation coming first.
      if (measurementBarFixedtoLoose.activeSelf && !animationStarted) {
        AnimationMeasurementBarFixedtoLoose ();
        animationStarted = true;
      }
      keyBearingLooseAxFrontSetUp.SetActive (false);
      keyBearingLooseAxBackSetUp.SetActive (false);
      keyBearingRightBack.SetActive (false);
      keyBearingLeftBack.SetActive (false);
      keyBearingRightFront.SetActive (false);
      keyBearingLeftFront.SetActive (false);
      boltSetBack.SetActive (true);
      boltSetFront.SetActive (true);
      boltBearingRightBack.SetActive (true);
      boltBearingLeftBack.SetActive (true);
      boltBearingRightFront.SetActive (true);
      boltBearingLeftFront.SetActive (true);

      arrowsSetLooseAxBack.SetActive (false);
      arrowsSetLooseAxFront.SetActive (false);
      virtualTaperlock.SetActive (false);
      keyCWSmallBoltFix2R.SetActive (false);
      keyCWSmallBoltFix1L.SetActive (false);
      keyCWSmallBoltLoose.SetActive (false);
      cwSmallBoltFix2R.SetActive (false);
      cwSmallBoltFix1L.SetActive (false);
      cwSmallBoltLoose.SetActive (false);
      arrowLeftTaperlock.SetActive (false);
      arrowRightTaperlock.SetActive (false);
      meters.SetActive (false);
      leftShaftBoltFront3DText.SetActive (false);
      rightShaftBoltFront3DText.SetActive (false);
      leftShaftBoltBack3DText.SetActive (false);
      rightShaftBoltBack3DText.SetActive (false);
      setBoltShaftFront3DText.SetActive (false);
      setBoltShaftBack3DText.SetActive (false);

			instructionText1.color = new Color(1, 1, 1);
			instructionText2.color = new Color (1, 0.4f, 0.4f);
			instructionText3.color = new Color (1, 1, 1);

      buttonCanvas.enabled = true;
      previousSubStepButton.interactable = true;
			backButton.interactable = true;
			backButtonText.text = "Take me back to Step 1";
			noButton.interactable = false;
			noButtonText.text = string.Empty;
			yesButton.interactable = false;
			yesButtonText.text = string.Empty;
			nextSubStepButton.interactable = true;
			break;
			case 3:
      // Returns the bar moved by sub-step 2's animation to its Start position, so it is shown at
      // rest together with the overlap key.
      measurementBarFixedtoLoose.transform.localPosition = positionMeasurementBarFixedtoLoose;

      subSteps.text = "3 / 3";
			subStepsInstructions.text = "3.1) Measure the overlap between bar and chain wheel (In this set up: 3mm)";

      keyMeasurementGap.SetActive (false);
      measurementBarFixedtoLoose.SetActive (true);
      // The overlap key appears together with the bar at rest for the 3 mm overlap reading.
      keyMeasurementOverlap.SetActive (true);
      measurementBarLoosetoFixed.SetActive (false);

      positioningFixedtoLoose.SetActive (false);
      keyBearingLooseAxFrontSetUp.SetActive (false);
      keyBearingLooseAxBackSetUp.SetActive (false);
      keyBearingRightBack.SetActive (false);
      keyBearingLeftBack.SetActive (false);
      keyBearingRightFront.SetActive (false);
      keyBearingLeftFront.SetActive (false);
      boltSetBack.SetActive (true);
      boltSetFront.SetActive (true);
      boltBearingRightBack.SetActive (true);
      boltBearingLeftBack.SetActive (true);
      boltBearingRightFront.SetActive (true);
      boltBearingLeftFront.SetActive (true);

      arrowsSetLooseAxBack.SetActive (false);
      arrowsSetLooseAxFront.SetActive (false);
      virtualTaperlock.SetActive (false);
      keyCWSmallBoltFix2R.SetActive (false);
      keyCWSmallBoltFix1L.SetActive (false);
      keyCWSmallBoltLoose.SetActive (false);
      cwSmallBoltFix2R.SetActive (false);
      cwSmallBoltFix1L.SetActive (false);
      cwSmallBoltLoose.SetActive (false);
      arrowLeftTaperlock.SetActive (false);
      arrowRightTaperlock.SetActive (false);
      meters.SetActive (false);
      leftShaftBoltFront3DText.SetActive (false);
      rightShaftBoltFront3DText.SetActive (false);
      leftShaftBoltBack3DText.SetActive (false);
      rightShaftBoltBack3DText.SetActive (false);
      setBoltShaftFront3DText.SetActive (false);
      setBoltShaftBack3DText.SetActive (false);

			instructionText1.color = new Color(1, 1, 1);
			instructionText2.color = new Color (1, 1, 1);
			instructionText3.color = new Color (1, 0.4f, 0.4f);

      buttonCanvas.enabled = true;
      previousSubStepButton.interactable = true;
			backButton.interactable = true;
			backButtonText.text = "Take me back to Step 1";
			// Both answers are offered here: yes goes through YesStep to step 4, and no goes
			// through NoStep to step 3. Next is off, which keeps subStep2 at 3 or below through
			// that button.
			noButton.interactable = true;
			noButtonText.text = "No, the overlap is larger/smaller than 3mm";
			yesButton.interactable = true;
			yesButtonText.text = "Yes, the overlap is exactly 3 mm";
			nextSubStepButton.interactable = false;
			break;
		}
		break;
		case 3:
		// With the button states Update sets, step 3 is reached from step 2's no answer or from
		// step 4's back button.
		titleTaskDescription.text = "Step 3: ALIGNMENT of FIXED shaft to LOOSE shaft";
		taskDescription.text = "Move the relevant chain wheel on the shaft until the alignment from the fixed shaft to the loose shaft is correct";

      remarkCanvas.enabled = true;
		remark.text = "Consider any difference in the width of the flanges of the chain wheels. This must always be measured first.\n\nThe tension of the chain must be monitored to prevent damage on the chain or shafts.";

		instructionText1.text = "1) Move relevant chain wheel until overlap with bar is 3 mm";
		instructionText2.text = "2) Tighten both taperlocks";
		instructionText3.text = string.Empty;

		tool1.text = "1) Allen key 3";
		tool2.text = "2) Allen key 5";
		tool3.text = "3) Alignment bar";

		result.text = "Fixed shaft to loose shaft aligned correctly?";
			switch (subStep3) {
				case 1:
                cwSmallBoltLoose.transform.localPosition = positioncwSmallBoltLoose;

				subSteps.text = "1 / 3";
				subStepsInstructions.text = "1.1) Move relevant chain wheel (Overlap: 3mm)";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (true);
                keyMeasurementOverlap.SetActive (true);
                measurementBarLoosetoFixed.SetActive (false);

                // positioningFixedtoLoose is shown in this sub-step, together with the bar and the
                // overlap key, while the wheel is moved to a 3 mm overlap.
                positioningFixedtoLoose.SetActive (true);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
				virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				// Step 3 has two instructions. Label 1.1 tints the first; 2.1 and 2.2 in the next
				// sub-steps tint the second.
				instructionText1.color = new Color(1, 0.4f, 0.4f);
				instructionText2.color = new Color (1, 1, 1);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = false;
				backButton.interactable = true;
				backButtonText.text = "Take me back to Step 2";
				noButton.interactable = false;
				noButtonText.text = string.Empty;
				yesButton.interactable = false;
				yesButtonText.text = string.Empty;
				nextSubStepButton.interactable = true;
				break;
				case 2:
                cwSmallBoltLoose.transform.localPosition = positioncwSmallBoltLoose;

				subSteps.text = "2 / 3";
				subStepsInstructions.text = "2.1) Tighten 1st allen bolt of both taperlocks";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
				boltSetBack.SetActive (true);
				boltSetFront.SetActive (true);
				boltBearingRightBack.SetActive (true);
				boltBearingLeftBack.SetActive (true);
				boltBearingRightFront.SetActive (true);
				boltBearingLeftFront.SetActive (true);

				arrowsSetLooseAxBack.SetActive (false);
				arrowsSetLooseAxFront.SetActive (false);
				virtualTaperlock.SetActive (true);
				keyCWSmallBoltFix2R.SetActive (false);
				keyCWSmallBoltFix1L.SetActive (true);
				keyCWSmallBoltLoose.SetActive (false);
				cwSmallBoltFix2R.SetActive (true);
				cwSmallBoltFix1L.SetActive (true);
				cwSmallBoltLoose.SetActive (false);

                // Small-bolt screw-in of the 1L bolt, shown with the 1L key and both fixed bolts.
                // Step 1 animated the same bolt with the big-bolt type.
                if (cwSmallBoltFix1L.activeSelf && !animationStarted) {
                  AnimationSmallTaperlock1LIn ();
                  animationStarted = true;
                }

				arrowLeftTaperlock.SetActive (false);
				arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 1, 1);
				instructionText2.color = new Color (1, 0.4f, 0.4f);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
				backButton.interactable = true;
				backButtonText.text = "Take me back to Step 2";
				noButton.interactable = false;
				noButtonText.text = string.Empty;
				yesButton.interactable = false;
				yesButtonText.text = string.Empty;
				nextSubStepButton.interactable = true;
				break;
				case 3:
                // Restores the 1L bolt that sub-step 2 animated, before the 2R bolt is animated.
                cwSmallBoltFix1L.transform.localPosition = positioncwSmallBoltFix1L;

				subSteps.text = "3 / 3";
				subStepsInstructions.text = "2.2) Tighten 2nd allen bolt of both taperlocks";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
                virtualTaperlock.SetActive (true);
                keyCWSmallBoltFix2R.SetActive (true);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (true);
                cwSmallBoltFix1L.SetActive (true);
                cwSmallBoltLoose.SetActive (false);

                // Screw-in of the 2R bolt. When step 3 is left, YesStep puts both the 2R and 1L
                // bolts back at rest.
                if (cwSmallBoltFix2R.activeSelf && !animationStarted) {
                  AnimationSmallTaperlock2RIn ();
                  animationStarted = true;
                }

                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 1, 1);
				instructionText2.color = new Color (1, 0.4f, 0.4f);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
				backButton.interactable = true;
				backButtonText.text = "Take me back to Step 2";
				noButton.interactable = false;
				noButtonText.text = string.Empty;
				// Only yes is offered; YesStep goes from step 3 to step 4.
				yesButton.interactable = true;
				yesButtonText.text = "Yes, alignment fixed to loose is correct";
				nextSubStepButton.interactable = false;
				break;
			}
		break;
		case 4:
		// Step 4 measures the same way as step 2, but from the loose shaft. Yes (play exactly 3
		// mm) makes YesStep jump to step 6, and no makes NoStep go to step 5.
		titleTaskDescription.text = "Step 4: MEASURE from the LOOSE shaft to the FIXED shaft";
		taskDescription.text = "measure from the loose shaft to the fixed shaft. Make sure you DON'T touch the chain wheel/taperlock of the fixed shaft with the alignment bar.";

      remarkCanvas.enabled = true;
		remark.text = "Stay with the alignment bar in front or above both chain wheels/taperlocks.\n\nWhen the alignment bar is on both chain wheels/taperlocks, the alignment error is not visible.";

		instructionText1.text = "1) Position the alignment bar";
		instructionText2.text = "2) Measure the play between the bar and the chain wheel";
		instructionText3.text = string.Empty;

		tool1.text = "1) Alignment bar";
		tool2.text = "2) Allen key 3";
		tool3.text = string.Empty;

		// The closing question matches the yes and no labels of sub-step 2.
		result.text = "Is the play between bar and chain wheel 3mm?";
			switch (subStep4) {
				case 1:
				subSteps.text = "1 / 2";
				subStepsInstructions.text = "1.1) Position alignment bar (from loose to fixed)";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (true);

                positioningFixedtoLoose.SetActive (false);
                // The loose-to-fixed bar was activated just above, so its MeasurementBar animation
                // starts on the first frame of the visit, the same pattern as step 2 sub-step 2.
                if (measurementBarLoosetoFixed.activeSelf && !animationStarted) {
                  AnimationMeasurementBarLoosetoFixed ();
                  animationStarted = true;
                }
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
				virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 0.4f, 0.4f);
				instructionText2.color = new Color (1, 1, 1);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = false;
				backButton.interactable = true;
				backButtonText.text = "Take me back to Step 3";
				noButton.interactable = false;
				noButtonText.text = string.Empty;
				yesButton.interactable = false;
				yesButtonText.text = string.Empty;
				nextSubStepButton.interactable = true;
				break;
				case 2:
                // Restores the bar moved by sub-step 1's animation, so it is shown at rest with
                // the gap key for the play reading.
                measurementBarLoosetoFixed.transform.localPosition = positionMeasurementBarLoosetoFixed;

				subSteps.text = "2 / 2";
				subStepsInstructions.text = "2.1)  Measure the play between bar and chain wheel (In this set up: 3mm; tip: use allen key)";

                // The gap key is shown here, where step 2 used the overlap key, matching the play
                // measurement.
                keyMeasurementGap.SetActive (true);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (true);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
				virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 1, 1);
				instructionText2.color = new Color (1, 0.4f, 0.4f);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
				backButton.interactable = true;
				backButtonText.text = "Take me back to Step 3";
				// Both answers are offered on the last of the two sub-steps. Next is off, so
				// subStep4 stays at 2 or below through that button.
				noButton.interactable = true;
				noButtonText.text = "No, the play is larger/smaller than 3mm";
				yesButton.interactable = true;
				yesButtonText.text = "Yes, the play is exactly 3 mm";
				nextSubStepButton.interactable = false;
				break;
			}
		break;
		case 5:
		titleTaskDescription.text = "Step 5: ALIGNMENT of LOOSE shaft to FIXED shaft";
		// Step 5 loosens the back bearing's two bolts (sub-steps 1 and 2), then sets the
		// adjustment bolt while the bar and gap key are shown (3). It then tightens the bolts
		// again in reverse order: left in 4, right in 5.
		taskDescription.text = "Loosen the allen bolts that holds the bearings of the loose shaft and set the adjustment bolt until the play is 3mm between the alignment bar and the chain wheel";

      remarkCanvas.enabled = true;
		// The remark states the 3 mm flange difference behind the 3 mm target used in steps 2, 4
		// and 5.
		remark.text = "Consider any difference in the width of the flanges of the chain wheels. In this set up the difference is 3 mm. This means the play between the alignment bar and the chain wheel needs to be 3 mm.\n\nThe tension of the chain must be monitored to prevent damage on the chain or shafts.";

		instructionText1.text = "1) Softly loosen the allen bolts of the bearings of the loose shaft";
		instructionText2.text = "2) Set the adjustment bolt until the play is 3 mm";
		instructionText3.text = "3) Tighten back the bearings";

		tool1.text = "1) Allen key 8";
		tool2.text = "2) Allen key 5";
		tool3.text = string.Empty;

		result.text = "Loose shaft to fixed shaft aligned correctly and chain tension ok?";
			switch (subStep5) {
				case 1:
				subSteps.text = "1 / 5";
				subStepsInstructions.text = "1.1) Loosen right allen bolt of the back bearing (1/8th turn)";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                // The right-back key is shown and the right-back bolt hidden. Steps 5 and 6 keep
                // this pairing, hiding the static bolt at the same corner as the active key.
                keyBearingRightBack.SetActive (true);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (false);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
                // Animates the right-back key object itself with the bearing screw-out type, not
                // one of the cached bolts.
                if (keyBearingRightBack.activeSelf && !animationStarted) {
                  AnimationSmallBoltBearingRightOutBack ();
                  animationStarted = true;
                }
                virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                // The 3D text at the same corner as the active key is shown; the other five stay
                // hidden.
                rightShaftBoltBack3DText.SetActive (true);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 0.4f, 0.4f);
				instructionText2.color = new Color (1, 1, 1);
				instructionText3.color = new Color (1, 1, 1);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = false;
				backButton.interactable = true;
				backButtonText.text = "Take me back to Step 4";
				noButton.interactable = false;
				noButtonText.text = string.Empty;
				yesButton.interactable = false;
				yesButtonText.text = string.Empty;
				nextSubStepButton.interactable = true;
				break;
				case 2:
				subSteps.text = "2 / 5";
				subStepsInstructions.text = "1.2) Loosen left allen bolt of the back bearing (1/8th turn)";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (false);
                // Left-back key shown and left-back bolt hidden, following the same corner pairing
                // as sub-step 1.
                keyBearingLeftBack.SetActive (true);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (false);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
                if (keyBearingLeftBack.activeSelf && !animationStarted) {
                  AnimationSmallBoltBearingLeftOutBack ();
                  animationStarted = true;
                }
                virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (true);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 0.4f, 0.4f);
				instructionText2.color = new Color (1, 1, 1);
				instructionText3.color = new Color (1, 1, 1);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
				backButton.interactable = true;
				backButtonText.text = "Take me back to Step 4";
				noButton.interactable = false;
				noButtonText.text = string.Empty;
				yesButton.interactable = false;
				yesButtonText.text = string.Empty;
				nextSubStepButton.interactable = true;
				break;
				case 3:
				subSteps.text = "3 / 5";
				subStepsInstructions.text = "2.1) Set the adjustment bolt (Play: 3mm) ";

                // This sub-step combines the loose-to-fixed bar and gap key with the back
                // adjustment key and arrows, so the play can be read while the bolt is set. No
                // animation is started here.
                keyMeasurementGap.SetActive (true);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (true);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                // The back adjustment key replaces boltSetBack, following the same key-shown,
                // bolt-hidden rule as the bearing corners.
                keyBearingLooseAxBackSetUp.SetActive (true);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (false);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

				arrowsSetLooseAxBack.SetActive (true);
				arrowsSetLooseAxFront.SetActive (false);
				virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 1, 1);
				instructionText2.color = new Color (1, 0.4f, 0.4f);
				instructionText3.color = new Color (1, 1, 1);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
				backButton.interactable = true;
				backButtonText.text = "Take me back to Step 4";
				noButton.interactable = false;
				noButtonText.text = string.Empty;
				yesButton.interactable = false;
				yesButtonText.text = string.Empty;
				nextSubStepButton.interactable = true;
				break;
				case 4:
				subSteps.text = "4 / 5";
				subStepsInstructions.text = "3.1) Tighten back left allen bolt of the back bearing";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (true);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (false);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
                // Tightening reverses the loosening order: left here, right in sub-step 5. Each
                // uses the screw-in type on the same key object that was loosened.
                if (keyBearingLeftBack.activeSelf && !animationStarted) {
                  AnimationSmallBoltBearingLeftInBack ();
                  animationStarted = true;
                }
                virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 1, 1);
				instructionText2.color = new Color (1, 1, 1);
				instructionText3.color = new Color (1, 0.4f, 0.4f);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
					backButton.interactable = true;
					backButtonText.text = "Take me back to Step 4";
					noButton.interactable = false;
					noButtonText.text = string.Empty;
					yesButton.interactable = false;
					yesButtonText.text = string.Empty;
					nextSubStepButton.interactable = true;
				break;
				case 5:
				subSteps.text = "5 / 5";
				subStepsInstructions.text = "3.2) Tighten back right allen bolt of the back bearing";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (true);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (false);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
                // Last tightening of step 5, on the corner loosened first in sub-step 1.
                if (keyBearingRightBack.activeSelf && !animationStarted) {
                  AnimationSmallBoltBearingRightInBack ();
                  animationStarted = true;
                }
                virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 1, 1);
				instructionText2.color = new Color (1, 1, 1);
				instructionText3.color = new Color (1, 0.4f, 0.4f);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
				backButton.interactable = true;
				backButtonText.text = "Take me back to Step 4";
				// No here means the alignment is correct but the chain tension is not, and NoStep
				// goes to step 6. Yes means both are correct, and YesStep loads scene index 3
				// without showing step 6.
				noButton.interactable = true;
				noButtonText.text = "Alignment is correct, but chain tension is not OK";
				yesButton.interactable = true;
				yesButtonText.text = "Yes, alignment from loose to fixed is correct and chain tension is OK";
				nextSubStepButton.interactable = false;
				break;
			}
		break;
		case 6:
		// Step 6 loosens all four bearing bolts (sub-steps 1 to 4) and turns the back and front
		// adjustment bolts (5 and 6). It then tightens the four bolts again in the same corner
		// order (7 to 10): right back, left back, right front, left front.
		titleTaskDescription.text = "Step 6: Set the chain tension if necessary";
		taskDescription.text = "Set the chain tension if necessary with the adjustment bolts of both bearings of the loose shaft.";

      remarkCanvas.enabled = true;
		remark.text = "The chain tension needs to be adjusted by moving the loose shaft evenly forward or backward. This means that the adjustment bolts of both bearings need to be evenly rotated when the alignment is already correct.\n\nOne always starts with rotating in or out the adjustment bolt of one bearing with 1/4th turn, whereafter the adjustment bolt of the other bearing is rotated 1/4th turn in the opposite way.";

		instructionText1.text = "1) Loosen allen bolts of both bearings of the loose shaft";
		instructionText2.text = "2) Set in turn and in opposite direction the adjustment bolts";
		instructionText3.text = "3) Tighten back both bearings";

		tool1.text = "1) Allen key 5";
		tool2.text = "2) Allen key 3";
		tool3.text = string.Empty;

		result.text = "Chain tension OK?";
			// Ten sub-steps. Labels 1.x tint instruction 1, 2.x tint instruction 2 and 3.x tint
			// instruction 3.
			switch (subStep6) {
				case 1:
				subSteps.text = "1 / 10";
				subStepsInstructions.text = "1.1) Loosen right allen bolt of the back bearing (1/8th turn)";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (true);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (false);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
                // Same right-back screw-out as step 5 sub-step 1, started once per visit through
                // the latch.
                if (keyBearingRightBack.activeSelf && !animationStarted) {
                  AnimationSmallBoltBearingRightOutBack ();
                  animationStarted = true;
                }
                virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (true);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 0.4f, 0.4f);
				instructionText2.color = new Color (1, 1, 1);
				instructionText3.color = new Color (1, 1, 1);

                buttonCanvas.enabled = true;
                // First sub-step of step 6: previous is off, and back returns to step 5, which
                // BackStepButton opens at sub-step 1.
                previousSubStepButton.interactable = false;
					backButton.interactable = true;
					backButtonText.text = "Take me back to Step 5";
					noButton.interactable = false;
					noButtonText.text = string.Empty;
					yesButton.interactable = false;
					yesButtonText.text = string.Empty;
					nextSubStepButton.interactable = true;
				break;
				case 2:
				subSteps.text = "2 / 10";
				subStepsInstructions.text = "1.2) Loosen left allen bolt of the back bearing (1/8th turn)";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (true);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (false);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
                if (keyBearingLeftBack.activeSelf && !animationStarted) {
                  AnimationSmallBoltBearingLeftOutBack ();
                  animationStarted = true;
                }
                virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (true);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 0.4f, 0.4f);
				instructionText2.color = new Color (1, 1, 1);
				instructionText3.color = new Color (1, 1, 1);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
					backButton.interactable = true;
					backButtonText.text = "Take me back to Step 5";
					noButton.interactable = false;
					noButtonText.text = string.Empty;
					yesButton.interactable = false;
					yesButtonText.text = string.Empty;
					nextSubStepButton.interactable = true;
				break;
				case 3:
				subSteps.text = "3 / 10";
				subStepsInstructions.text = "1.3) Loosen right allen bolt of the front bearing (1/8th turn)";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (false);
                // The front bearing uses keyBearingRightFront and boltBearingRightFront in the
                // same key-shown, bolt-hidden pairing as the back corners.
                keyBearingRightFront.SetActive (true);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (false);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
                // The front-corner animations are used only in step 6, since step 5 works on the
                // back bearing alone.
                if (keyBearingRightFront.activeSelf && !animationStarted) {
                  AnimationSmallBoltBearingRightOutFront ();
                  animationStarted = true;
                }
                virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (true);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 0.4f, 0.4f);
				instructionText2.color = new Color (1, 1, 1);
				instructionText3.color = new Color (1, 1, 1);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
					backButton.interactable = true;
					backButtonText.text = "Take me back to Step 5";
					noButton.interactable = false;
					noButtonText.text = string.Empty;
					yesButton.interactable = false;
					yesButtonText.text = string.Empty;
					nextSubStepButton.interactable = true;
				break;
				case 4:
				subSteps.text = "4 / 10";
				subStepsInstructions.text = "1.4) Loosen left allen bolt of the front bearing (1/8th turn)";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (true);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (false);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
                // Last loosening sub-step; the next two sub-steps move on to the adjustment bolts.
                if (keyBearingLeftFront.activeSelf && !animationStarted) {
                  AnimationSmallBoltBearingLeftOutFront ();
                  animationStarted = true;
                }
                virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (true);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 0.4f, 0.4f);
				instructionText2.color = new Color (1, 1, 1);
				instructionText3.color = new Color (1, 1, 1);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
					backButton.interactable = true;
					backButtonText.text = "Take me back to Step 5";
					noButton.interactable = false;
					noButtonText.text = string.Empty;
					yesButton.interactable = false;
					yesButtonText.text = string.Empty;
					nextSubStepButton.interactable = true;
				break;
				case 5:
				subSteps.text = "5 / 10";
				subStepsInstructions.text = "2.1) Set the adjustment bolt of the back bearing (1/4th turn)";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                // The back adjustment key and arrows replace boltSetBack. No animation is started
                // for the adjustment sub-steps; only the matching 3D text is shown.
                keyBearingLooseAxBackSetUp.SetActive (true);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (false);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (true);
                arrowsSetLooseAxFront.SetActive (false);
                virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                // Of the six 3D texts, only the one for the back set bolt is shown in this
                // sub-step.
                setBoltShaftBack3DText.SetActive (true);

				instructionText1.color = new Color(1, 1, 1);
				instructionText2.color = new Color (1, 0.4f, 0.4f);
				instructionText3.color = new Color (1, 1, 1);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
					backButton.interactable = true;
					backButtonText.text = "Take me back to Step 5";
					noButton.interactable = false;
					noButtonText.text = string.Empty;
					yesButton.interactable = false;
					yesButtonText.text = string.Empty;
					nextSubStepButton.interactable = true;
				break;
				case 6:
				subSteps.text = "6 / 10";
				subStepsInstructions.text = "2.2) Set the adjustment bolts of the front bearing (1/4th turn)";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                // Same as the back adjustment: the front key and arrows are shown, boltSetFront is
                // hidden, and the front set text is shown.
                keyBearingLooseAxFrontSetUp.SetActive (true);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (false);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

				arrowsSetLooseAxBack.SetActive (false);
				arrowsSetLooseAxFront.SetActive (true);
				virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (true);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 1, 1);
				instructionText2.color = new Color (1, 0.4f, 0.4f);
				instructionText3.color = new Color (1, 1, 1);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
					backButton.interactable = true;
					backButtonText.text = "Take me back to Step 5";
					noButton.interactable = false;
					noButtonText.text = string.Empty;
					yesButton.interactable = false;
					yesButtonText.text = string.Empty;
					nextSubStepButton.interactable = true;
				break;
				case 7:
				subSteps.text = "7 / 10";
				subStepsInstructions.text = "3.1) Tighten back right allen bolt of the back bearing";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (true);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (false);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
                // Tightening starts again at the right-back corner, in the same order the bolts
                // were loosened in sub-steps 1 to 4.
                if (keyBearingRightBack.activeSelf && !animationStarted) {
                  AnimationSmallBoltBearingRightInBack ();
                  animationStarted = true;
                }
                virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 1, 1);
				instructionText2.color = new Color (1, 1, 1);
				instructionText3.color = new Color (1, 0.4f, 0.4f);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
					backButton.interactable = true;
					backButtonText.text = "Take me back to Step 5";
					noButton.interactable = false;
					noButtonText.text = string.Empty;
					yesButton.interactable = false;
					yesButtonText.text = string.Empty;
					nextSubStepButton.interactable = true;
				break;
				case 8:
				subSteps.text = "8 / 10";
				subStepsInstructions.text = "3.2) Tighten back left allen bolt of the back bearing";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (true);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (false);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
                // Left-back screw-in, the same animation step 5 sub-step 4 uses.
                if (keyBearingLeftBack.activeSelf && !animationStarted) {
                  AnimationSmallBoltBearingLeftInBack ();
                  animationStarted = true;
                }
                virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 1, 1);
				instructionText2.color = new Color (1, 1, 1);
				instructionText3.color = new Color (1, 0.4f, 0.4f);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
					backButton.interactable = true;
					backButtonText.text = "Take me back to Step 5";
					noButton.interactable = false;
					noButtonText.text = string.Empty;
					yesButton.interactable = false;
					yesButtonText.text = string.Empty;
					nextSubStepButton.interactable = true;
				break;
				case 9:
				subSteps.text = "9 / 10";
				subStepsInstructions.text = "3.3) Tighten back right allen bolt of the front bearing";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (true);
                keyBearingLeftFront.SetActive (false);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (false);
                boltBearingLeftFront.SetActive (true);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
                // Right-front screw-in, undoing the screw-out of sub-step 3.
                if (keyBearingRightFront.activeSelf && !animationStarted) {
                  AnimationSmallBoltBearingRightInFront ();
                  animationStarted = true;
                }
                virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 1, 1);
				instructionText2.color = new Color (1, 1, 1);
				instructionText3.color = new Color (1, 0.4f, 0.4f);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
					backButton.interactable = true;
					backButtonText.text = "Take me back to Step 5";
					noButton.interactable = false;
					noButtonText.text = string.Empty;
					yesButton.interactable = false;
					yesButtonText.text = string.Empty;
					nextSubStepButton.interactable = true;
				break;
				case 10:
				subSteps.text = "10 / 10";
				subStepsInstructions.text = "3.4) Tighten back left allen bolt of the front bearing";

                keyMeasurementGap.SetActive (false);
                measurementBarFixedtoLoose.SetActive (false);
                keyMeasurementOverlap.SetActive (false);
                measurementBarLoosetoFixed.SetActive (false);

                positioningFixedtoLoose.SetActive (false);
                keyBearingLooseAxFrontSetUp.SetActive (false);
                keyBearingLooseAxBackSetUp.SetActive (false);
                keyBearingRightBack.SetActive (false);
                keyBearingLeftBack.SetActive (false);
                keyBearingRightFront.SetActive (false);
                keyBearingLeftFront.SetActive (true);
                boltSetBack.SetActive (true);
                boltSetFront.SetActive (true);
                boltBearingRightBack.SetActive (true);
                boltBearingLeftBack.SetActive (true);
                boltBearingRightFront.SetActive (true);
                boltBearingLeftFront.SetActive (false);

                arrowsSetLooseAxBack.SetActive (false);
                arrowsSetLooseAxFront.SetActive (false);
                // Left-front screw-in, undoing sub-step 4 and closing the tightening sequence.
                if (keyBearingLeftFront.activeSelf && !animationStarted) {
                  AnimationSmallBoltBearingLeftInFront ();
                  animationStarted = true;
                }
                virtualTaperlock.SetActive (false);
                keyCWSmallBoltFix2R.SetActive (false);
                keyCWSmallBoltFix1L.SetActive (false);
                keyCWSmallBoltLoose.SetActive (false);
                cwSmallBoltFix2R.SetActive (false);
                cwSmallBoltFix1L.SetActive (false);
                cwSmallBoltLoose.SetActive (false);
                arrowLeftTaperlock.SetActive (false);
                arrowRightTaperlock.SetActive (false);
                meters.SetActive (false);
                leftShaftBoltFront3DText.SetActive (false);
                rightShaftBoltFront3DText.SetActive (false);
                leftShaftBoltBack3DText.SetActive (false);
                rightShaftBoltBack3DText.SetActive (false);
                setBoltShaftFront3DText.SetActive (false);
                setBoltShaftBack3DText.SetActive (false);

				instructionText1.color = new Color(1, 1, 1);
				instructionText2.color = new Color (1, 1, 1);
				instructionText3.color = new Color (1, 0.4f, 0.4f);

                buttonCanvas.enabled = true;
                previousSubStepButton.interactable = true;
					backButton.interactable = true;
					backButtonText.text = "Take me back to Step 5";
					noButton.interactable = false;
					noButtonText.text = string.Empty;
					// Only yes is offered at the end of step 6. From here, as from step 5, YesStep
					// loads scene index 3.
					yesButton.interactable = true;
					yesButtonText.text = "Chain drive aligned and chain tension OK";
					nextSubStepButton.interactable = false;
				break;
			}
		break;
	}
    // Runs after the step switch on every frame, whatever the step, so a change of the toggle
    // shows on the next Update.
    if (virtualOverlay.isOn) {
      technicalUnit.SetActive (true);
    }
    else if (!virtualOverlay.isOn) {
      technicalUnit.SetActive (false);
    }
	}

	/// <summary>
	/// Handles the yes answer. Steps 1 and 3 advance by one, and steps 2 and 4 advance by two (2
	/// becomes 4, so step 3's alignment screens are not shown). Steps 5 and 6 load another scene.
	/// Any other currentStep value changes nothing.
	/// </summary>
	public void YesStep() {
		if (currentStep == 1 || currentStep == 3) {
			currentStep = currentStep + 1;
      // Update enables buttonCanvas again in every sub-step case, so this disable lasts only until
      // the next Update.
      buttonCanvas.enabled = false;
      // Both counters are reset whichever of steps 1 and 3 was left, so returning to either later
      // shows its first sub-step.
      subStep1 = 1;
      subStep3 = 1;
      // Clearing the latch and stopping animations before the next Update lets the new step's
      // first sub-step start its own animation.
      animationStarted = false;
      animationManager.StopAllAnimations ();
      // Puts the taperlock bolts animated last in steps 1 and 3 back at rest before the next step.
      cwSmallBoltFix2R.transform.localPosition = positioncwSmallBoltFix2R;
      cwSmallBoltFix1L.transform.localPosition = positioncwSmallBoltFix1L;
		}
		else if (currentStep == 2 || currentStep == 4) {
			// 2 becomes 4 and 4 becomes 6. This path restores no bolt or bar positions.
			currentStep = currentStep + 2;
      buttonCanvas.enabled = false;
      subStep2 = 1;
      subStep4 = 1;
      animationStarted = false;
      animationManager.StopAllAnimations ();
		}
		else if (currentStep == 5 || currentStep == 6) {
      // The counters are not reset on this path; the scene load that follows replaces the scene
      // this component lives in.
      buttonCanvas.enabled = false;
      animationStarted = false;
      animationManager.StopAllAnimations ();
			// Loads build index 3, the same target from step 5 and from step 6.
			UnityEngine.SceneManagement.SceneManager.LoadScene (3);
		}
	}

	/// <summary>
	/// Handles the no answer by advancing one step. With the button states Update sets, it is
	/// pressed in steps 2, 4 and 5, giving 3, 5 and 6.
	/// </summary>
	public void NoStep() {
		currentStep = currentStep + 1;
    // Counters of steps 1 to 5 return to 1; subStep6 keeps its value.
    subStep1 = 1;
    subStep3 = 1;
    subStep5 = 1;
    subStep2 = 1;
    subStep4 = 1;
		// Clearing the latch and stopping animations lets the next step's first sub-step start its
		// own animation on the next Update.
		animationStarted = false;
		animationManager.StopAllAnimations ();
	}

	/// <summary>
	/// Animation helpers: each passes one cached part and an AnimationTypes value to
	/// animationManager. Update calls them under the animationStarted latch; the helpers do not
	/// read or set the latch themselves. This one applies the small-bolt screw-out to the 2R bolt
	/// and is called by Update in step 1 sub-step 1.
	/// </summary>
	public void AnimationSmallTaperlock2ROut() {
		animationManager.StartAnimation (cwSmallBoltFix2R, AnimationTypes.ScrewoutSmallBoltandKey);
	}

	/// <summary>
	/// Big-bolt screw-out on the 1L bolt; Update calls it in step 1 sub-step 2.
	/// </summary>
	public void AnimationBigTaperlock1LOut() {
		animationManager.StartAnimation (cwSmallBoltFix1L, AnimationTypes.ScrewoutBigBoltandKey);
	}

	/// <summary>
	/// Big-bolt screw-in on cwSmallBoltLoose; Update calls it in step 1 sub-step 3.
	/// </summary>
	public void AnimationBigTaperlockLooseIn() {
		animationManager.StartAnimation (cwSmallBoltLoose, AnimationTypes.ScrewinBigBoltandKey);
	}

	/// <summary>
	/// Big-bolt screw-out on cwSmallBoltLoose; Update calls it in step 1 sub-step 5.
	/// </summary>
	public void AnimationBigTaperlockLooseOut() {
		animationManager.StartAnimation (cwSmallBoltLoose, AnimationTypes.ScrewoutBigBoltandKey);
	}

	/// <summary>
	/// Big-bolt screw-in on the 1L bolt; Update calls it in step 1 sub-step 6.
	/// </summary>
	public void AnimationBigTaperlock1LIn() {
		animationManager.StartAnimation (cwSmallBoltFix1L, AnimationTypes.ScrewinBigBoltandKey);
	}

  /// <summary>
  /// Small-bolt screw-in on the 2R bolt; Update calls it in step 3 sub-step 3.
  /// </summary>
  public void AnimationSmallTaperlock2RIn() {
    animationManager.StartAnimation (cwSmallBoltFix2R, AnimationTypes.ScrewinSmallBoltandKey);
  }

  /// <summary>
  /// Small-bolt screw-in on the 1L bolt; Update calls it in step 3 sub-step 2, while step 1
  /// animates the same bolt with the big-bolt type.
  /// </summary>
  public void AnimationSmallTaperlock1LIn() {
    animationManager.StartAnimation (cwSmallBoltFix1L, AnimationTypes.ScrewinSmallBoltandKey);
  }

  /// <summary>
  /// MeasurementBar animation for step 2 sub-step 2; sub-step 3 puts this bar back at its rest
  /// position.
  /// </summary>
  public void AnimationMeasurementBarFixedtoLoose() {
    animationManager.StartAnimation (measurementBarFixedtoLoose, AnimationTypes.MeasurementBar);
  }

  /// <summary>
  /// MeasurementBar animation for step 4 sub-step 1; sub-step 2 restores the bar.
  /// </summary>
  public void AnimationMeasurementBarLoosetoFixed() {
    animationManager.StartAnimation (measurementBarLoosetoFixed, AnimationTypes.MeasurementBar);
  }

  /// <summary>
  /// Right-back key screw-out, used in step 5 sub-step 1 and step 6 sub-step 1.
  /// </summary>
  public void AnimationSmallBoltBearingRightOutBack() {
    animationManager.StartAnimation (keyBearingRightBack, AnimationTypes.ScrewoutSmallBearingBoltandKey);
  }

  /// <summary>
  /// Right-back key screw-in, used in step 5 sub-step 5 and step 6 sub-step 7.
  /// </summary>
  public void AnimationSmallBoltBearingRightInBack() {
    animationManager.StartAnimation (keyBearingRightBack, AnimationTypes.ScrewinSmallBearingBoltandKey);
  }

  /// <summary>
  /// Left-back key screw-out, used in step 5 sub-step 2 and step 6 sub-step 2.
  /// </summary>
  public void AnimationSmallBoltBearingLeftOutBack() {
    animationManager.StartAnimation (keyBearingLeftBack, AnimationTypes.ScrewoutSmallBearingBoltandKey);
  }

  /// <summary>
  /// Left-back key screw-in, used in step 5 sub-step 4 and step 6 sub-step 8.
  /// </summary>
  public void AnimationSmallBoltBearingLeftInBack() {
    animationManager.StartAnimation (keyBearingLeftBack, AnimationTypes.ScrewinSmallBearingBoltandKey);
  }

  /// <summary>
  /// Right-front key screw-out, used only in step 6 sub-step 3.
  /// </summary>
  public void AnimationSmallBoltBearingRightOutFront() {
    animationManager.StartAnimation (keyBearingRightFront, AnimationTypes.ScrewoutSmallBearingBoltandKey);
  }

  /// <summary>
  /// Right-front key screw-in, used only in step 6 sub-step 9.
  /// </summary>
  public void AnimationSmallBoltBearingRightInFront() {
    animationManager.StartAnimation (keyBearingRightFront, AnimationTypes.ScrewinSmallBearingBoltandKey);
  }

  /// <summary>
  /// Left-front key screw-out, used only in step 6 sub-step 4.
  /// </summary>
  public void AnimationSmallBoltBearingLeftOutFront() {
    animationManager.StartAnimation (keyBearingLeftFront, AnimationTypes.ScrewoutSmallBearingBoltandKey);
  }

  /// <summary>
  /// Left-front key screw-in, used only in step 6 sub-step 10.
  /// </summary>
  public void AnimationSmallBoltBearingLeftInFront() {
    animationManager.StartAnimation (keyBearingLeftFront, AnimationTypes.ScrewinSmallBearingBoltandKey);
  }

  /// <summary>
  /// Advances the current step's own counter by one, after clearing the latch and stopping
  /// animations so the next Update starts the new sub-step's animation. No upper bound is checked
  /// here. Update turns nextSubStepButton off on the last sub-step of each step, which keeps a
  /// press of that button from going past it. For example, step 2 at subStep2 3 shows the answer
  /// buttons with next disabled.
  /// </summary>
  public void SubStepsNextOne() {
    // A currentStep outside 1 to 6 matches no case, and nothing changes.
    switch (currentStep) {
      case 1:
        animationStarted = false;
        animationManager.StopAllAnimations ();
        subStep1 = subStep1 + 1;
        break;
      case 2:
        animationStarted = false;
        animationManager.StopAllAnimations ();
        subStep2 = subStep2 + 1;
        break;
      case 3:
        animationStarted = false;
        animationManager.StopAllAnimations ();
        subStep3 = subStep3 + 1;
        break;
      case 4:
        animationStarted = false;
        animationManager.StopAllAnimations ();
        subStep4 = subStep4 + 1;
        break;
      case 5:
        animationStarted = false;
        animationManager.StopAllAnimations ();
        subStep5 = subStep5 + 1;
        break;
      case 6:
        animationStarted = false;
        animationManager.StopAllAnimations ();
        subStep6 = subStep6 + 1;
        break;
    }
  }

  /// <summary>
  /// Moves the current step's counter back by one, with the same latch clearing and animation stop
  /// as SubStepsNextOne. No lower bound is checked. Update disables previousSubStepButton on each
  /// step's first sub-step, so a press of that button cannot take a counter below 1.
  /// </summary>
  public void SubStepsPreviousOne() {
    switch (currentStep) {
      case 1:
        animationStarted = false;
        animationManager.StopAllAnimations ();
        subStep1 = subStep1 - 1;
        break;
      case 2:
        animationStarted = false;
        animationManager.StopAllAnimations ();
        subStep2 = subStep2 - 1;
        break;
      case 3:
        animationStarted = false;
        animationManager.StopAllAnimations ();
        subStep3 = subStep3 - 1;
        break;
      case 4:
        animationStarted = false;
        animationManager.StopAllAnimations ();
        subStep4 = subStep4 - 1;
        break;
      case 5:
        animationStarted = false;
        animationManager.StopAllAnimations ();
        subStep5 = subStep5 - 1;
        break;
      case 6:
        animationStarted = false;
        animationManager.StopAllAnimations ();
        subStep6 = subStep6 - 1;
        break;
    }
  }

  /// <summary>
  /// Goes back one step, or from step 1 to scene 1. All sub-step counters are reset first, so the
  /// target step starts at its first sub-step. The latch is cleared and all animations stopped.
  /// </summary>
  public void BackStepButton() {
    subStep1 = 1;
    subStep2 = 1;
    subStep3 = 1;
    subStep4 = 1;
    subStep5 = 1;
    subStep6 = 1;
    animationStarted = false;
    animationManager.StopAllAnimations ();
    // Each step goes back exactly one, however it was entered. Back from step 4 lands on step 3
    // even when YesStep went straight from step 2 to 4, and back from step 6 lands on step 5.
    switch (currentStep) {
      case 1:
        // Build index 1 is the target named by step 1's back button label.
        UnityEngine.SceneManagement.SceneManager.LoadScene (1);
        break;
      case 2:
        // Step 1 is reopened at sub-step 1, since subStep1 was reset above, even if step 1 was
        // last left from sub-step 6.
        currentStep = 1;
        break;
      case 3:
        currentStep = 2;
        break;
      case 4:
        currentStep = 3;
        break;
      case 5:
        currentStep = 4;
        break;
      case 6:
        currentStep = 5;
        break;
    }
  }
}
