/*
 * Moves the player along an x track from -2.8 to 2.8: Update turns touch or mouse x into movement,
 * fills two progress bars and two life bars from the player's position, and swaps the eye visuals
 * when an edge is reached. The same movement serves the main menu, where holding Play or Options
 * slides the player to the edge that triggers that button. LoadMainMenu builds the menu, LoadTimer
 * runs a three-second countdown that then calls LoadGame to start play, and UnloadTimer tears down
 * spawned objects before a screen change. Timed effects are built from action components on
 * throwaway GameObjects, and sounds play only when the stored Sfx setting is 0.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    /// <summary>
    /// Prefabs are cloned at their own stored position and rotation; the clones live in the private
    /// fields below and are removed by UnloadTimer.
    /// </summary>
    public GameObject _goInstructionPrefab;
    public GameObject _goCountDownPrefab;
    public GameObject _goHoldTxtPrefab;
    public GameObject _goLifeBarBlackPrefab;
    public GameObject _goLifeBarWhitePrefab;
    public GameObject _goLifeBarBgPrefab;
    public GameObject _goGameHandler;
    public GameObject _goPlayBtnPrefab;
    public GameObject _goOptionsBtnPrefab;
    public GameObject _goRemoveAdsBtn;
    public GameObject _goGameCenterBtnPrefab;
    public GameObject _goShopBtnPrefab;
    public GameObject _goGameNamePrefab;

    public GameObject _goParticleRightPrefab;
    public GameObject _goParticleLeftPrefab;

    /// <summary>
    /// Live clones of the prefabs above. They are checked with Unity's implicit bool test before
    /// Destroy, which is false for objects already destroyed, so teardown can run more than once
    /// without nulling them.
    /// </summary>
    private GameObject mgoInstruction;
    private GameObject mgoCountDown;
    private GameObject mgoHoldTxt1;
    private GameObject mgoHoldTxt2;
    private GameObject mgoLifeBarBlack;
    private GameObject mgoLifeBarWhite;
    private GameObject mgoLifeBarBg;
    private GameObject mgoPlayBtn;
    private GameObject mgoOptionsBtn;
    private GameObject mgoShopBtn;
    private GameObject mgoGameCenterBtn;
    private GameObject mgoRemoveAdsBtn;
    private GameObject mgoGameName;

    private GameObject mgoParticleRight;
    private GameObject mgoParticleLeft;

    public Texture2D _texIllusionBlack;
    public Texture2D _texIllusionWhite;
    public Texture2D _texEyeWhite;
    public Texture2D _texEyeBlack;
    public Texture2D _tex1;
    public Texture2D _tex2;
    public Texture2D _tex3;
    public Texture2D _texGO;

    public GameObject _goLeftEye;
    public GameObject _goRightEye;

    public GameObject _goBlack;
    public GameObject _goWhite;

    /// <summary>
    /// mbTouch gates the start of a new touch in the touch path and is set during the countdown;
    /// mbLeftSide and mbRightSide record that the eyes are already in their edge state, so the
    /// texture swap and RotateEye happen once per visit to an edge.
    /// </summary>
    private bool mbTouch = false;
    private bool mbLeftSide = false;
    private bool mbRightSide = false;

    /// <summary>
    /// While true, reaching an edge fires the Play or Options handler and the life bars don't
    /// change; LoadTimer also sets it for the countdown, and LoadGame clears it.
    /// </summary>
    private bool mbPlayerModeMainMenu = false;

    private bool mbCountDown = false;

    /// <summary>
    /// Each holds a throwaway GameObject whose added action components run one timed behaviour;
    /// destroying the host removes those components, which is how a move, eye spin, countdown
    /// sequence or instruction timer is replaced or stopped.
    /// </summary>
    private GameObject mPlayerMoveAction;
    private GameObject mEyeAction;
    private GameObject mGameOverBgAction;
    private GameObject mactionObj;
    private GameObject mactionInstruction;

    /// <summary>
    /// Move targets at the ends and centre of the track; touch x is clamped to the same -2.8..2.8
    /// range, and all sit at z -1.
    /// </summary>
    private Vector3 mVectLeftPos = new Vector3(-2.8f, 0f, -1f);
    private Vector3 mVectRightPos = new Vector3(2.8f, 0, -1);
    private Vector3 mVectCenterPos = new Vector3(0f, 0, -1);


    /// <summary>
    /// Only x is written from input; y and z stay 0 and -1, so movePlayer lerps y and z toward
    /// those values as well.
    /// </summary>
    private Vector3 mVectCurrentTouchPos = new Vector3(0f, 0, -1);

    /// <summary>
    /// Units per second for the timed moves: from x 0 to an end at 2.8 takes 2.8 / 2.5 = 1.12 s.
    /// </summary>
    public float mfPlayerSpeed = 2.5f;
    public float mfPlayerForwardSpeed = 10.0f;

    private Vector3 mVecLeftEyeRot = new Vector3(0f, 0f, 270f);
    private Vector3 mVecRightEyeRot = new Vector3(0f, 0f, 0f);

    /// <summary>
    /// Life values fed to each bar's _Cutoff; they grow while the player stays on one side, and
    /// SetLifeVal and the recovery step in Update never take them below these starting values of
    /// 0.49 and 0.50.
    /// </summary>
    private float mfWhiteBarValue = 0.49f;
    private float mfBlackBarValue = 0.50f;

    /// <summary>
    /// Last CMoveTo started by moveLeft, moveRight or moveCenter, kept so pause and resume can
    /// reach it.
    /// </summary>
    private CMoveTo move;

    /// <summary>
    /// Countdown stage: 1 shows _tex3, 2 shows _tex2, 3 shows _tex1, 4 shows _texGO; each step in
    /// Update requires the stage before it.
    /// </summary>
    private int miCurrentTex = 0;

    /// <summary>
    /// Seconds since LoadTimer started the countdown, advanced in Update only while mbCountDown is
    /// set.
    /// </summary>
    private float mfTimeCoundown = 0f;

    public bool mbPause;
    public bool mbMovePlayer;

    /*AUDIO CLIPS*/
    public AudioClip _audPopUp;
    public AudioClip _audillusion;
    public AudioClip _audLifeBlink;
    public AudioClip _audPlayerExplode;
    public AudioClip _audBubbleExplode;
    public AudioClip _audCountDown;
    public AudioClip _audCountDownGo;
    public AudioClip _audTimeUp;

    /// <summary>
    /// True while a press or the mouse button is held; Update steers the player or picks menu
    /// buttons only while it is set.
    /// </summary>
    private bool mbTouchBegan = false;

    // Use this for initialization
    void Start()
    {
        // Start only resets state through Load; menu and gameplay objects appear when LoadMainMenu
        // or LoadGamePlay runs.
        Load();
    }

    public void LoadGamePlay()
    {
        LoadTimer();
    }

    public void Load()
    {
        // Puts the player into a movable, unpaused state with both edge flags cleared and the eyes
        // in their normal textures and angles, the same reset Update applies when leaving an edge.
        mbMovePlayer = true;
        mbPause = false;
        mbTouch = false;
        mbLeftSide = false;
        mbRightSide = false;
        _goRightEye.renderer.material.mainTexture = _texEyeWhite;
        _goLeftEye.renderer.material.mainTexture = _texEyeBlack;
        _goLeftEye.transform.eulerAngles = mVecLeftEyeRot;
        _goRightEye.transform.eulerAngles = mVecRightEyeRot;
    }

    public void LoadMainMenu()
    {
        mbCountDown = false;
        mbPlayerModeMainMenu = true;
        // Each menu element is cloned at its prefab's own transform; the second hold text mirrors
        // the first across x = 0 and is tinted black below.
        mgoPlayBtn = (GameObject) Instantiate(_goPlayBtnPrefab, _goPlayBtnPrefab.transform.position,
            _goPlayBtnPrefab.transform.rotation);
        mgoOptionsBtn = (GameObject) Instantiate(_goOptionsBtnPrefab, _goOptionsBtnPrefab.transform.position,
            _goOptionsBtnPrefab.transform.rotation);
        mgoGameName = (GameObject) Instantiate(_goGameNamePrefab, _goGameNamePrefab.transform.position,
            _goGameNamePrefab.transform.rotation);
        mgoShopBtn = (GameObject) Instantiate(_goShopBtnPrefab, _goShopBtnPrefab.transform.position,
            _goShopBtnPrefab.transform.rotation);
        mgoGameCenterBtn = (GameObject) Instantiate(_goGameCenterBtnPrefab, _goGameCenterBtnPrefab.transform.position,
            _goGameCenterBtnPrefab.transform.rotation);
        mgoHoldTxt1 = (GameObject) Instantiate(_goHoldTxtPrefab, _goHoldTxtPrefab.transform.position,
            _goHoldTxtPrefab.transform.rotation);
        mgoHoldTxt2 = (GameObject) Instantiate(_goHoldTxtPrefab,
            new Vector3(-_goHoldTxtPrefab.transform.position.x, _goHoldTxtPrefab.transform.position.y,
                _goHoldTxtPrefab.transform.position.z), _goHoldTxtPrefab.transform.rotation);
        // The remove-ads button is created only while the stored IsAdsRemoved value isn't 1;
        // UnloadTimer's existence check covers the case where it was never made.
        if (DataHandlerScript.GetDataInt("IsAdsRemoved") != 1)
        {
            mgoRemoveAdsBtn = (GameObject) Instantiate(_goRemoveAdsBtn, _goRemoveAdsBtn.transform.position,
                _goRemoveAdsBtn.transform.rotation);
        }
        mgoHoldTxt2.renderer.material.color = Color.black;
    }

    public void LoadTimer()
    {
        // Input is frozen (mbMovePlayer false) and the menu flag kept on, so during the countdown
        // Update neither steers the player nor grows the life bars.
        mbTouch = true;
        mbMovePlayer = false;
        mbPlayerModeMainMenu = true;
        mgoLifeBarBlack = (GameObject) Instantiate(_goLifeBarBlackPrefab, _goLifeBarBlackPrefab.transform.position,
            _goLifeBarBlackPrefab.transform.rotation);
        mgoLifeBarWhite = (GameObject) Instantiate(_goLifeBarWhitePrefab, _goLifeBarWhitePrefab.transform.position,
            _goLifeBarWhitePrefab.transform.rotation);
        mgoLifeBarBg = (GameObject) Instantiate(_goLifeBarBgPrefab, _goLifeBarBgPrefab.transform.position,
            _goLifeBarBgPrefab.transform.rotation);
        // The menu script is told before the countdown starts; LoadGame later calls its LoadTimer
        // when play begins.
        _goGameHandler.GetComponent<GameHandlerScript>().getGameMenuObj().GetComponent<GameMenuScript>().
            BeforeTimer();
        mgoLifeBarWhite.renderer.material.SetFloat("_Cutoff", mfWhiteBarValue);
        mgoLifeBarBlack.renderer.material.SetFloat("_Cutoff", mfBlackBarValue);
        mfTimeCoundown = 0;
        mgoCountDown = (GameObject) Instantiate(_goCountDownPrefab, _goCountDownPrefab.transform.position,
            _goCountDownPrefab.transform.rotation);
        // Stage 1 is shown and sounded at once; Update advances the texture after 0.8, 1.6 and 2.4
        // s.
        mgoCountDown.renderer.material.mainTexture = _tex3;
        if (DataHandlerScript.GetDataInt("Sfx") == 0)
        {
            AudioSource.PlayClipAtPoint(_audCountDown, new Vector3(0, 0, 0));
        }
        miCurrentTex = 1;
        mbCountDown = true;
        // An earlier countdown host is destroyed so its components are removed before a new
        // sequence is built on a fresh host.
        if (mactionObj != null)
        {
            Destroy(mactionObj);
        }
		
		// The sequence runs a 3 s delay and then LoadGame; GO appears after 2.4 s, so it shows for
		// about 0.6 s before LoadGame removes the countdown object.
		mactionObj = new GameObject();
        var action1 = mactionObj.AddComponent<CDelayTime>();
        action1.actionWithDuration(3f);
        var action2 = mactionObj.AddComponent<CCallFunc>();
        action2.actionWithCallBack(LoadGame);

        var action3 = mactionObj.AddComponent<CSequence>();
        action3.actionWithActions(action1, action2);
        action3.runAction();
    }

    private void LoadGame()
    {
        if (mgoCountDown != null)
        {
            Destroy(mgoCountDown);
        }
        // Play begins here: input and movement are re-enabled and the menu flag cleared, which
        // lets the life bars start counting in Update.
        _goGameHandler.GetComponent<GameHandlerScript>().getGameMenuObj().GetComponent<GameMenuScript>().LoadTimer();
        mbTouch = false;
        mbTouchBegan = false;
        mbMovePlayer = true;
        mbPlayerModeMainMenu = false;
        mbCountDown = false;
        // Instruction is set to 1 by OnPlayBtnClick and cleared by ShowInstruction, so the hint
        // appears at most once per Play press.
        if (DataHandlerScript.GetDataInt("Instruction") == 1)
        {
            ShowInstruction();
        }
    }

    private void ShowInstruction()
    {
        // The flag is cleared first; the instruction clone is removed 4 s later by
        // RemoveInstruction through its own action host.
        DataHandlerScript.SetData("Instruction", 0);
        mgoInstruction = (GameObject) Instantiate(_goInstructionPrefab, _goInstructionPrefab.transform.position,
            _goInstructionPrefab.transform.rotation);
        if (mactionInstruction != null)
        {
            Destroy(mactionInstruction);
        }
		
		mactionInstruction = new GameObject();
        var action1 = mactionInstruction.AddComponent<CDelayTime>();
        action1.actionWithDuration(4);
        var action2 = mactionInstruction.AddComponent<CCallFunc>();
        action2.actionWithCallBack(RemoveInstruction);
        var action3 = mactionInstruction.AddComponent<CSequence>();
        action3.actionWithActions(action1, action2);
        action3.runAction();
    }

    private void RemoveInstruction()
    {
        // Destroys the host whose callback invoked this method as well as the instruction clone.
        if (mactionInstruction != null)
        {
            Destroy(mactionInstruction);
        }
        if (mgoInstruction != null)
        {
            Destroy(mgoInstruction);
        }
    }

    private void UnloadTimer()
    {
        // Removes everything created for the menu, countdown and play: particles, move and eye
        // actions, life bars, menu buttons, texts and the countdown display. Only
        // mPlayerMoveAction and mEyeAction are set to null here; the rest rely on Unity's
        // destroyed-object test.
        if (mgoParticleLeft)
        {
            Destroy(mgoParticleLeft);
        }
        if (mgoParticleRight)
        {
            Destroy(mgoParticleRight);
        }
        if (mPlayerMoveAction != null)
        {
            Destroy(mPlayerMoveAction);
            mPlayerMoveAction = null;
        }
        if (mgoLifeBarBlack)
        {
            Destroy(mgoLifeBarBlack);
        }
        if (mgoLifeBarWhite)
        {
            Destroy(mgoLifeBarWhite);
        }
        if (mgoLifeBarBg)
        {
            Destroy(mgoLifeBarBg);
        }
        if (mEyeAction != null)
        {
            Destroy(mEyeAction);
            mEyeAction = null;
        }
        if (mgoPlayBtn)
        {
            Destroy(mgoPlayBtn);
        }
        if (mgoOptionsBtn)
        {
            Destroy(mgoOptionsBtn);
        }
        if (mgoShopBtn)
        {
            Destroy(mgoShopBtn);
        }
        if (mgoGameCenterBtn)
        {
            Destroy(mgoGameCenterBtn);
        }
        if (mgoRemoveAdsBtn)
        {
            Destroy(mgoRemoveAdsBtn);
        }
        if (mgoHoldTxt1)
        {
            Destroy(mgoHoldTxt1);
        }
        if (mgoHoldTxt2)
        {
            Destroy(mgoHoldTxt2);
        }
        if (mgoGameName)
        {
            Destroy(mgoGameName);
        }
        if (mactionObj != null)
        {
            Destroy(mactionObj);
        }
        if (mgoCountDown)
        {
            Destroy(mgoCountDown);
        }
    }

    /// <summary>
    /// Replaces any running eye spin with two repeated 0.5 s rotations, the left eye toward z -360
    /// and the right toward z 360, so they turn opposite ways; both live on one host, so a single
    /// Destroy stops both.
    /// </summary>
    private void RotateEye()
    {
        if (mEyeAction != null)
        {
            Destroy(mEyeAction);
            mEyeAction = null;
        }
        mEyeAction = new GameObject();
        var action1 = mEyeAction.AddComponent<CRotateTo>();
        action1.actionWith(_goLeftEye,
            new Vector3(_goLeftEye.transform.rotation.x, _goLeftEye.transform.rotation.y, -360f), 0.5f);
        var action2 = mEyeAction.AddComponent<CRepeat>();
        action2.actionWithAction(action1, -1);
        action2.runAction();
        var action3 = mEyeAction.AddComponent<CRotateTo>();
        action3.actionWith(_goRightEye,
            new Vector3(_goRightEye.transform.rotation.x, _goRightEye.transform.rotation.y, 360f), 0.5f);
        var action4 = mEyeAction.AddComponent<CRepeat>();
        action4.actionWithAction(action3, -1);
        action4.runAction();
    }

    // Update is called once per frame
    void Update()
    {

        // Everything except the countdown block at the end is skipped while paused; the countdown
        // still advances.
        if (!mbPause)
        {
            if (mbPlayerModeMainMenu)
            {
                // In menu mode the player's x works as a selector: passing -2.19 triggers Play and
                // passing 2.19 triggers Options, and clearing the menu flag first keeps either
                // from firing twice.
                if (base.gameObject.transform.position.x <= -2.19f)
                {
                    mbPlayerModeMainMenu = false;
                    mbTouch = false;
                    OnPlayBtnClick();
                    mbMovePlayer = false;
                }
                if (base.gameObject.transform.position.x >= 2.19f)
                {
                    mbPlayerModeMainMenu = false;
                    mbTouch = false;
                    mbMovePlayer = false;
                    OnOptionsBtnClick();
                }
            }
            Vector3 playerPos = base.gameObject.transform.position;
            // Both fill values are linear in x with a 0.04 offset: at x = -0.54 whiteValue is
            // (-0.5 * -1) + 0.5 = 1.0, at x = 0.46 blackValue is 0.5 + 0.5 = 1.0, and at x = -0.04
            // both are 0.5.
            float whiteValue = ((playerPos.x + 0.04f) * -1.0f) + 0.5f;
            float blackValue = ((playerPos.x + 0.04f) * 1.0f) + 0.5f;
            // Reaching full white the first time swaps both eyes to the white illusion texture and
            // starts the spin; mbLeftSide stops this from repeating every frame.
            if (whiteValue <= 0.0f)
            {
                whiteValue = 0.0f;
            }
            else if (whiteValue >= 1.0f)
            {
				whiteValue = 1.0f;
                if (!mbLeftSide)
                {
                    mbLeftSide = true;
                    _goRightEye.renderer.material.mainTexture = _texIllusionWhite;
                    _goLeftEye.renderer.material.mainTexture = _texIllusionWhite;
                    RotateEye();
                }
            }
            // Moving back above x -0.5 stops the spin and restores the normal textures and angles,
            // the same values Load sets.
            if (playerPos.x > -0.5f && mbLeftSide)
            {
                mbLeftSide = false;
                if (mEyeAction != null)
                {
                    Destroy(mEyeAction);
                    mEyeAction = null;
                }
                _goRightEye.renderer.material.mainTexture = _texEyeWhite;
                _goLeftEye.renderer.material.mainTexture = _texEyeBlack;
                _goLeftEye.transform.eulerAngles = mVecLeftEyeRot;
                _goRightEye.transform.eulerAngles = mVecRightEyeRot;
            }
            // Mirror of the white side for the right edge, using the black illusion texture and
            // mbRightSide.
            if (blackValue <= 0.0f)
            {
                blackValue = 0.0f;
            }
            else if (blackValue >= 1.0f)
            {
				blackValue = 1.0f;
                if (!mbRightSide)
                {
                    mbRightSide = true;
                    _goRightEye.renderer.material.mainTexture = _texIllusionBlack;
                    _goLeftEye.renderer.material.mainTexture = _texIllusionBlack;
                    RotateEye();
                }
            }
            if (playerPos.x < 0.5f && mbRightSide)
            {
                mbRightSide = false;
                if (mEyeAction != null)
                {
                    Destroy(mEyeAction);
                    mEyeAction = null;
                }
                _goRightEye.renderer.material.mainTexture = _texEyeWhite;
                _goLeftEye.renderer.material.mainTexture = _texEyeBlack;
                _goLeftEye.transform.eulerAngles = mVecLeftEyeRot;
                _goRightEye.transform.eulerAngles = mVecRightEyeRot;
            }
            // The progress bars receive the clamped 0..1 values every unpaused frame, in menu mode
            // too.
            _goBlack.GetComponent<ProgrssbarScript>()._Completion = blackValue;
            _goWhite.GetComponent<ProgrssbarScript>()._Completion = whiteValue;

            // Life rules apply only in play: on the left half the white value grows 0.0006 per
            // frame, on the right half the black one, and only at exactly x = 0 do both recover by
            // 0.0005 per frame toward their floors. Growing from 0.49 to 0.86 takes about 617
            // frames, roughly 10 s at 60 fps.
            if (!mbPlayerModeMainMenu)
            {
                if (playerPos.x < 0)
                {
                    if (mfWhiteBarValue < 0.86f)
                    {
                        mfWhiteBarValue += 0.0006f;
                    }
                    else
                    {
                        // At the 0.86 cap OnSaveMe and the time-up sound run on each frame the
                        // player stays on that side.
                        OnSaveMe();
                        if (DataHandlerScript.GetDataInt("Sfx") == 0)
                        {
                            AudioSource.PlayClipAtPoint(_audTimeUp, new Vector3(0, 0, 0));
                        }
                    }
                }
                else if (playerPos.x > 0)
                {
                    if (mfBlackBarValue < 0.86f)
                    {
                        mfBlackBarValue += 0.0006f;
                    }
                    else
                    {
                        OnSaveMe();
                        if (DataHandlerScript.GetDataInt("Sfx") == 0)
                        {
                            AudioSource.PlayClipAtPoint(_audTimeUp, new Vector3(0, 0, 0));
                        }
                    }
                }
                else
                {
                    if (mfWhiteBarValue > 0.49f)
                    {
                        mfWhiteBarValue -= 0.0005f;
                    }
                    if (mfBlackBarValue > 0.50f)
                    {
                        mfBlackBarValue -= 0.0005f;
                    }
                }
                if (mgoLifeBarWhite)
                {
                    mgoLifeBarWhite.renderer.material.SetFloat("_Cutoff", mfWhiteBarValue);
                }
                if (mgoLifeBarBlack)
                {
                    mgoLifeBarBlack.renderer.material.SetFloat("_Cutoff", mfBlackBarValue);
                }
            }
            // Input is read only while movement is enabled; when no touches are present the mouse
            // path with the left button is used instead.
            if (mbMovePlayer)
            {
                int inTouchCount = Input.touchCount;
                if (inTouchCount > 0)
                {
                    // The loop body runs once, reading only touch index 0.
                    for (int inI = 0; inI == 0; inI++)
                    {
                        Touch inTouch = Input.GetTouch(inI);
                        // A new press counts only while none is active, and its release sends the
                        // player back to the centre with a timed move.
                        if (inTouch.phase == TouchPhase.Began && !mbTouch)
                        {
                            mbTouch = true;
                            mbTouchBegan = true;
                        }
                        else if (inTouch.phase == TouchPhase.Ended && mbTouch)
                        {
                            mbTouchBegan = false;
                            mbTouch = false;
                            moveCenter();
                        }
                        if (mbTouchBegan)
                        {
							float fInTouchPosX = Camera.mainCamera.ScreenToWorldPoint(inTouch.position).x;
                            float fInTouchPosY = Camera.mainCamera.ScreenToWorldPoint(inTouch.position).y;
                            // Presses in a narrow strip at the top centre (x within 0.3 of 0, y
                            // above 4.5 world units) leave Update for this frame without steering;
                            // the mouse path uses 0.4.
                            if (fInTouchPosX > -0.3 && fInTouchPosX < 0.3 && fInTouchPosY > 4.5)
                            {
                                return;
                            }
                            else if (fInTouchPosX < -2.8f)
                            {
                                fInTouchPosX = -2.8f;
                            }
                            else if (fInTouchPosX > 2.8f)
                            {
                                fInTouchPosX = 2.8f;
                            }
                            // In play the player is lerped toward the clamped finger x on each
                            // held frame; in menu mode a raycast picks the button under the finger
                            // instead.
                            mVectCurrentTouchPos.x = fInTouchPosX;
                            if (!mbPlayerModeMainMenu)
                            {
                                movePlayer(mVectCurrentTouchPos);
                            }
                            else
                            {
                                var inRay = Camera.mainCamera.camera.ScreenPointToRay(inTouch.position);
                           
                                RaycastHit inHit;
                                if ( Physics.Raycast( inRay, out inHit, 1000)) 
                                {			
									// Holding Play or Options drives the player toward the
									// matching edge each frame until the 2.19 check above fires;
									// Shop responds at once, and the GameCenter and RemoveAds
									// branches clear mbTouchBegan so one press sends one request.
									if ( inHit.collider.name == "PlayBtn(Clone)")
									{
                                        mVectCurrentTouchPos.x = -2.8f;
                                        movePlayer(mVectCurrentTouchPos);
									}
									if ( inHit.collider.name == "OptionsBtn(Clone)")
									{
                                        mVectCurrentTouchPos.x = 2.8f;
                                        movePlayer(mVectCurrentTouchPos);
									}
									else if ( inHit.collider.name == "ShopBtn(Clone)")
									{
										OnShopBtnClick();
									}
									else if ( inHit.collider.name == "GameCenterBtn(Clone)")
									{
                                        mbTouchBegan = false;
                                        OnGameCenterBtnClick();
									}
									else if( inHit.collider.name == "RemoveAdsBtn(Clone)")
									{
                                        mbTouchBegan = false;
                                        OnRemoveAdsBtnClick();
									}
								}
                            }
                        }
                    }
                }
                else
                {
                    // Same steering and menu handling as the touch path, with GetMouseButtonDown
                    // and GetMouseButtonUp in place of touch phases and no mbTouch check.
                    if (Input.GetMouseButtonDown(0))
                    {
                        mbTouchBegan = true;
                    }
                    else if (Input.GetMouseButtonUp(0))
                    {
                        mbTouchBegan = false;
                        moveCenter();
                    }

                    if (mbTouchBegan)
                    {
                        float fInTouchPosX = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition).x;
                        float fInTouchPosY = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition).y;
                        if (fInTouchPosX > -0.4 && fInTouchPosX < 0.4 && fInTouchPosY > 4.5)
                        {
                            return;
                        }
                        else if (fInTouchPosX < -2.8f)
                        {
							fInTouchPosX = -2.8f;
                        }
                        else if (fInTouchPosX > 2.8f)
                        {
                            fInTouchPosX = 2.8f;
                        }
                        mVectCurrentTouchPos.x = fInTouchPosX;
						if ( !mbPlayerModeMainMenu)
						{
							movePlayer(mVectCurrentTouchPos);
						}
						else
						{
                               var inRay = Camera.mainCamera.camera.ScreenPointToRay(Input.mousePosition);
                               RaycastHit inHit;
                               if ( Physics.Raycast( inRay, out inHit, 1000)) 
                               {			
								if ( inHit.collider.name == "PlayBtn(Clone)")
								{
                                    mVectCurrentTouchPos.x = -2.8f;
                                    movePlayer(mVectCurrentTouchPos);
								}
								else if ( inHit.collider.name == "OptionsBtn(Clone)")
								{
                                    mVectCurrentTouchPos.x = 2.8f;
                                    movePlayer(mVectCurrentTouchPos);
								}
								else if ( inHit.collider.name == "ShopBtn(Clone)")
								{
									OnShopBtnClick();
								}
								else if ( inHit.collider.name == "GameCenterBtn(Clone)")
								{
                                    mbTouchBegan = false;
                                    OnGameCenterBtnClick();
								}
								else if( inHit.collider.name == "RemoveAdsBtn(Clone)")
								{
                                    mbTouchBegan = false;
                                    OnRemoveAdsBtnClick();
								}
							}
						}
                    }
                }
            }
        }
        // The else-if chain and stage checks let each change fire once and in order: _tex2 after
        // 0.8 s, _tex1 after 1.6 s, and _texGO with its own sound after 2.4 s.
        if (mbCountDown)
        {
            mfTimeCoundown += Time.deltaTime;
            if (mfTimeCoundown > 0.8f && miCurrentTex == 1)
            {
                miCurrentTex = 2;
                mgoCountDown.renderer.material.mainTexture = _tex2;
                if (DataHandlerScript.GetDataInt("Sfx") == 0)
                {
                    AudioSource.PlayClipAtPoint(_audCountDown, new Vector3(0, 0, 0));
                }
            }
            else if (mfTimeCoundown > 1.6f && miCurrentTex == 2)
            {
                miCurrentTex = 3;
                mgoCountDown.renderer.material.mainTexture = _tex1;
                if (DataHandlerScript.GetDataInt("Sfx") == 0)
                {
                    AudioSource.PlayClipAtPoint(_audCountDown, new Vector3(0, 0, 0));
                }
            }
            else if (mfTimeCoundown > 2.4f && miCurrentTex == 3)
            {
                miCurrentTex = 4;
                mgoCountDown.renderer.material.mainTexture = _texGO;
                if (DataHandlerScript.GetDataInt("Sfx") == 0)
                {
                    AudioSource.PlayClipAtPoint(_audCountDownGo, new Vector3(0, 0, 0));
                }
            }
        }
    }

    /// <summary>
    /// Lowers one life value (ch 1 the black bar, any other ch the white bar), clamps both to their
    /// starting floors and redraws whichever bars exist. Example: black 0.70 minus 0.30 gives 0.40,
    /// raised to 0.50.
    /// </summary>
    public void SetLifeVal(int ch, float Val)
    {
        if (DataHandlerScript.GetDataInt("Sfx") == 0)
        {
            AudioSource.PlayClipAtPoint(_audBubbleExplode, new Vector3(0, 0, 0));
        }
        if (ch == 1)
        {
            mfBlackBarValue -= Val;
        }
        else
        {
            mfWhiteBarValue -= Val;
        }
        if (mfWhiteBarValue < 0.49f)
        {
            mfWhiteBarValue = 0.490f;
        }
        if (mfBlackBarValue < 0.50f)
        {
            mfBlackBarValue = 0.50f;
        }
        if (mgoLifeBarWhite)
        {
            mgoLifeBarWhite.renderer.material.SetFloat("_Cutoff", mfWhiteBarValue);
        }
        if (mgoLifeBarBlack)
        {
            mgoLifeBarBlack.renderer.material.SetFloat("_Cutoff", mfBlackBarValue);
        }
    }

    /// <summary>
    /// Cancels any timed move, then steps part of the way toward pos for this frame, with a
    /// fraction that grows with distance: d = 5.6 gives 5.6 * 0.05 / 5.5 + 0.0491, about 0.1, while
    /// d = 0 gives about 0.049. It runs each held frame, so the result is per-frame easing rather
    /// than a timed action.
    /// </summary>
    void movePlayer(Vector3 pos)
    {
		if (mPlayerMoveAction != null)
        {
            Destroy(mPlayerMoveAction);
            mPlayerMoveAction = null;
		} 
		
		float distance;
		if(base.gameObject.transform.position.x > pos.x)
		{
			distance = base.gameObject.transform.position.x - pos.x;
		}
		else
		{
			distance = pos.x - base.gameObject.transform.position.x;
		}
		distance = distance * 0.05f / 5.5f;
		distance += 0.04909091f;
		base.gameObject.transform.position = Vector3.Lerp(base.gameObject.transform.position,pos,distance);
	
    }

    /// <summary>
    /// Timed move to the left end; duration is distance over mfPlayerSpeed, e.g. from x 0 it is 2.8
    /// / 2.5 = 1.12 s. The new CMoveTo is kept in move for pause and resume.
    /// </summary>
    void moveLeft()
    {
        if (mPlayerMoveAction != null)
        {
            Destroy(mPlayerMoveAction);
            mPlayerMoveAction = null;
        }
        mPlayerMoveAction = new GameObject();
        float moveTime = (base.gameObject.transform.position.x - mVectLeftPos.x)/mfPlayerSpeed;
        move = mPlayerMoveAction.AddComponent<CMoveTo>();
        move.actionWith(base.gameObject, mVectLeftPos, moveTime);
        move.runAction();
    }

    /// <summary>
    /// Same as moveLeft toward the right end, with the distance taken the other way round.
    /// </summary>
    void moveRight()
    {
        if (mPlayerMoveAction != null)
        {
            Destroy(mPlayerMoveAction);
            mPlayerMoveAction = null;
        }
        mPlayerMoveAction = new GameObject();
        float moveTime = (mVectRightPos.x - base.gameObject.transform.position.x)/mfPlayerSpeed;
        move = mPlayerMoveAction.AddComponent<CMoveTo>();
        move.actionWith(base.gameObject, mVectRightPos, moveTime);
        move.runAction();
    }

    /// <summary>
    /// Timed move back to x 0; Abs makes the duration positive from either side, and starting at x
    /// = 0 gives a zero duration.
    /// </summary>
    void moveCenter()
    {
        if (mPlayerMoveAction != null)
        {
            Destroy(mPlayerMoveAction);
            mPlayerMoveAction = null;
        }
        mPlayerMoveAction = new GameObject();
        float moveTime = base.gameObject.transform.position.x/mfPlayerSpeed;
        moveTime = Mathf.Abs(moveTime);
        move = mPlayerMoveAction.AddComponent<CMoveTo>();
        move.actionWith(base.gameObject, mVectCenterPos, moveTime);
        move.runAction();
    }

    /// <summary>
    /// Stops Update's input and bar logic through mbPause and pauses the stored move; eye spins and
    /// the countdown are not touched here.
    /// </summary>
    public void OnPauseBtnClick()
    {
        mbPause = true;
        if (move != null)
        {
            move.pauseAction();
        }
    }

    /// <summary>
    /// Reactivates the object, which PlayerExplode deactivates, resumes the stored move and then
    /// starts a fresh timed move to the centre, whose setup destroys the host of the resumed one.
    /// </summary>
    public void OnResumeBtnClick()
    {
        gameObject.SetActive(true);
        mbPause = false;
        if (move != null)
        {
            move.resumeAction();
        }
        moveCenter();
    }

    /// <summary>
    /// Restart and home both only run UnloadTimer.
    /// </summary>
    public void OnRestartBtnClick()
    {
        UnloadTimer();
    }

    public void onHomeBtnClick()
    {
        UnloadTimer();
    }

    /// <summary>
    /// Forwards to GameHandlerScript; Update calls this when a life value reaches 0.86.
    /// </summary>
    public void OnSaveMe()
    {
        _goGameHandler.GetComponent<GameHandlerScript>().OnSaveMe();
    }

    /// <summary>
    /// Sets both bars' _Cutoff to 1 and removes the bar background before GameHandlerScript handles
    /// the game over.
    /// </summary>
    public void onGameOver()
    {
		if (mgoLifeBarWhite)
		{
	        mgoLifeBarWhite.renderer.material.SetFloat("_Cutoff", 1f);
		}
		if (mgoLifeBarBlack)
		{
		  mgoLifeBarBlack.renderer.material.SetFloat("_Cutoff", 1f);
		}
		if (mgoLifeBarBg)
		{
	        Destroy(mgoLifeBarBg);
		}
        _goGameHandler.GetComponent<GameHandlerScript>().OnGameOver();
    }

    /// <summary>
    /// Screen-changing buttons share one order: clear the touch flags so the held press doesn't
    /// carry over, play the pop sound when Sfx is 0, remove all spawned objects, then hand over to
    /// GameHandlerScript. Play also stores AndroidScreenNo 4 and turns the instruction flag on.
    /// </summary>
    public void OnPlayBtnClick()
    {
        DataHandlerScript.SetData("AndroidScreenNo", 4);
        mbTouchBegan = false;
        mbTouch = false;
        DataHandlerScript.SetData("Instruction", 1);
        if (DataHandlerScript.GetDataInt("Sfx") == 0)
        {
            AudioSource.PlayClipAtPoint(_audPopUp, new Vector3(0, 0, 0));
        }
        UnloadTimer();
        _goGameHandler.GetComponent<GameHandlerScript>().OnPlayBtnClick();
    }

    public void OnOptionsBtnClick()
    {
        mbTouchBegan = false;
        mbTouch = false;
        if (DataHandlerScript.GetDataInt("Sfx") == 0)
        {
            AudioSource.PlayClipAtPoint(_audPopUp, new Vector3(0, 0, 0));
        }
        UnloadTimer();
        _goGameHandler.GetComponent<GameHandlerScript>().OnOptionsBtnClick();
    }

    public void OnShopBtnClick()
    {
        // AndroidScreenNo 2 is stored before leaving for the shop.
        DataHandlerScript.SetData("AndroidScreenNo", 2);
        mbTouchBegan = false;
        mbTouch = false;
        if (DataHandlerScript.GetDataInt("Sfx") == 0)
        {
            AudioSource.PlayClipAtPoint(_audPopUp, new Vector3(0, 0, 0));
        }
        UnloadTimer();
        _goGameHandler.GetComponent<GameHandlerScript>().OnShopBtnClick();
    }

    /// <summary>
    /// Unlike the screen-changing buttons, this and OnRemoveAdsBtnClick keep the menu in place and
    /// only send a request through ExternalInterfaceHandler.
    /// </summary>
    public void OnGameCenterBtnClick()
    {
        if (DataHandlerScript.GetDataInt("Sfx") == 0)
        {
            AudioSource.PlayClipAtPoint(_audPopUp, new Vector3(0, 0, 0));
        }
        print("GameCenter");
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SHOW_GAMECENTER_REQUEST, string.Empty);
    }

    public void OnRemoveAdsBtnClick()
    {
        if (DataHandlerScript.GetDataInt("Sfx") == 0)
        {
            AudioSource.PlayClipAtPoint(_audPopUp, new Vector3(0, 0, 0));
        }
        // The purchase request passes InAppHandler's receiver so the reply has a handler.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.IN_APP_REQUEST, "1", InAppHandler.instance.XcodeReceiver);
    }

    /////Player Partcle 
    public void PlayerExplode(int ch, Vector3 PlayerPos)
    {
        // Hides the player, replaces any earlier particles and spawns a left and right burst at z
        // -2. For ch 1, 2 and 3 they go at x - 0.6 and x - 0.2, e.g. x 1.0 gives 0.4 and 0.8; any
        // other ch value spawns none.
        gameObject.SetActive(false);
        if (mgoParticleLeft)
        {
            Destroy(mgoParticleLeft);
        }
        if (mgoParticleRight)
        {
            Destroy(mgoParticleRight);
        }
        PlayerPos.z = -2;
        if (DataHandlerScript.GetDataInt("Sfx") == 0)
        {
            AudioSource.PlayClipAtPoint(_audPlayerExplode, new Vector3(0, 0, 0));
        }
        if (ch == 1)
        {
            PlayerPos.x = PlayerPos.x - 0.6f;
            mgoParticleLeft = (GameObject) Instantiate(_goParticleLeftPrefab, PlayerPos, Quaternion.identity);
            PlayerPos.x = PlayerPos.x + 0.4f;
            mgoParticleRight = (GameObject) Instantiate(_goParticleRightPrefab, PlayerPos, Quaternion.identity);
        }
        if (ch == 2)
        {
            PlayerPos.x = PlayerPos.x - 0.6f;
            mgoParticleLeft = (GameObject) Instantiate(_goParticleLeftPrefab, PlayerPos, Quaternion.identity);
            PlayerPos.x = PlayerPos.x + 0.4f;
            mgoParticleRight = (GameObject) Instantiate(_goParticleRightPrefab, PlayerPos, Quaternion.identity);
        }
        if (ch == 3)
        {
            PlayerPos.x = PlayerPos.x - 0.6f;
            mgoParticleLeft = (GameObject) Instantiate(_goParticleLeftPrefab, PlayerPos, Quaternion.identity);
            PlayerPos.x = PlayerPos.x + 0.4f;
            mgoParticleRight = (GameObject) Instantiate(_goParticleRightPrefab, PlayerPos, Quaternion.identity);
        }
    }
}
