/*
 * Runs the title-screen login. Update is a per-frame state machine keyed on
 * GlobalData.ServerStateStep: it restores the saved login type from encrypted prefs, optionally
 * confirms it with the server, waits for the Facebook, Google Play Games or Game Center services,
 * and then either logs in automatically or shows the login buttons. Each successful path sends the
 * account-check request (4021). Its callback either opens the nickname popup, which fetches a
 * bad-word list and validates input locally, or sends the game-login request (4022). A successful
 * game login copies the server's player data into Player and requests sync packets, and a
 * coroutine waits for two flags before switching to the map-select scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using CodeStage.AntiCheat.ObscuredTypes;
using Analytics;
using System.Text.RegularExpressions;
using System.Globalization;

public class FaceBookID_Login_NGUI : MonoBehaviour
{

    /// <summary>
    /// Values of mPlayState. GUEST_POPUP and FACEBOOK_POPUP mean the confirmation popup is open and
    /// decide what its YES button does. GUEST_LOGIN and FACEBOOK_LOGIN record which login that YES
    /// started.
    /// </summary>
    private const int NOTTHING = 0;
    private const int GUEST_LOGIN = 1;
    private const int FACEBOOK_LOGIN = 2;
    private const int GUEST_POPUP = 3;

    private const int FACEBOOK_POPUP = 4;
    private const int CHECK_USER_DATA = 5;
    private const int NICK_POPUP = 6;
    /// <summary>
    /// Reset to NOTTHING whenever the flow falls back to the login buttons, so Escape then shows
    /// the general popup instead of closing the confirmation popup.
    /// </summary>
    private int mPlayState;
    public static FaceBookID_Login_NGUI Instance
    {
        get;
        private set;
    }

    public GameObject Login_Btn_grp;
    public GameObject Login_Popup;
    public UILabel Login_text;

    public TweenScale Login_tween;

    public GameObject GooglePluseBtn;
    public GameObject GoogleLoginBtn;
    public GameObject GameCenterLoginBtn;

    private string userEmail;   // 유저 이메일 or User Facebook ID ( can't get user' email )
    private string userName;    // 유저 이름

    private GlobalData mGlobalData;

    public UILabel Label_Message;
    public UILabel Label_Yes;
    public UILabel Label_No;

    public GameObject facebookEvent;

    public GameObject keepGuestPopup;
    public GameObject nickInputPopup;
    public UIInput nickInput;
    public UILabel nickErrorMsg;

    public UILabel nickDesc;

    public UILabel loginInfo;
    public UILabel guestLoginLabel;
    public UILabel nickPopupTitleLabel;
    public UILabel plzNickInputLabel;

    /// <summary>
    /// Set when a Facebook login is started by a button or by the saved login type, and cleared
    /// once the Facebook profile callback arrives or StartLogin runs.
    /// </summary>
    private bool isClickedLoginBtn;
    /// <summary>
    /// Guards ActiveLoginBtn so the title music starts only on the first reveal of the buttons
    /// after each StartLogin.
    /// </summary>
    private bool m_bIsLogoMove;
    /// <summary>
    /// True once the Facebook SDK init callback has run. Later Facebook logins then call
    /// OnInitComplete directly instead of initialising again.
    /// </summary>
    private bool m_bIsInitFBDone;
    /// <summary>
    /// Gate for step 11 in Update: when no login type is saved it stays false until the Facebook
    /// init callback sets it.
    /// </summary>
    private bool m_bIsCheckFB;

    public AudioSource m_audio;


    /// <summary>
    /// Bad words grouped by their first lowercase character, for the nickname check. Null means not
    /// yet loaded, which makes OpenNickInputPopup request the list first.
    /// </summary>
    Dictionary<string, List<string>> badwords;

    /// <summary>
    /// Lazily caches the GlobalData singleton; OnDestroy clears the cache.
    /// </summary>
    private GlobalData GetGlobalData()
    {
        if (mGlobalData == null)
        {
            mGlobalData = GlobalData.Instance();
        }
        return mGlobalData;
    }

    private void CallFBInit()
    {
        // OnInitComplete runs when the SDK reports that initialisation has finished.
        Support.InitFacebook(OnInitComplete);
    }

    /// <summary>
    /// Mirrors the SDK login state into Support and, only when the current login type is Facebook
    /// (1), either fetches the profile right away or asks the user to log in. The two flags it sets
    /// let Update step 11 and later button presses proceed.
    /// </summary>
    void OnInitComplete()
    {
        Support.IsLoginFB = FB.IsLoggedIn;

        if (GlobalData.Instance().login_SocialType == 1) // Facebook
        {
            // already login
            if (FB.IsLoggedIn)
            {
                startFbAPI();
            }
            else
            {
                CallFBLogin();
            }
        }
        m_bIsInitFBDone = true;
        m_bIsCheckFB = true;
    }

    /// <summary>
    /// Hides the login buttons while the Facebook login dialog is in progress; LoginCallback shows
    /// them again on failure.
    /// </summary>
    private void CallFBLogin()
    {
        Login_Btn_grp.SetActive(false);
        Support.LoginFacebook(LoginCallback);
    }

    /// <summary>
    /// An error and a cancelled login (no error but still not logged in) are handled the same way:
    /// the buttons return and the popup state resets. Success records Facebook as the login type
    /// before the profile is fetched.
    /// </summary>
    private void LoginCallback(FBResult result)
    {
        if (result.Error != null)
        {
            ActiveLoginBtn();
            GlobalData.Instance().bLaunchFacebook = false;
            mPlayState = NOTTHING;
        }
        else if (!FB.IsLoggedIn)
        {
            ActiveLoginBtn();
            GlobalData.Instance().bLaunchFacebook = false;
            mPlayState = NOTTHING;
        }
        else
        {
            GlobalData.Instance().login_SocialType = 1;
            // Login success
            startFbAPI();
        }

    }

    private void startFbAPI()
    {
        // Asks for the profile fields that CallbackFacebookAPI reads, including the friend list
        // that DeserializeJSONFriends extracts from the same response text.
        FB.API("me?fields=id,name,email,first_name,friends", HttpMethod.GET, CallbackFacebookAPI);
    }

    /// <summary>
    /// Returns the "data" array under "friends" from a Graph API response, or an empty list when
    /// the response has no "friends" key.
    /// </summary>
    public static List<object> DeserializeJSONFriends(string response)
    {
        var dict = Facebook.MiniJSON.Json.Deserialize(response) as Dictionary<string, object>;
        object friendData;
        var friends = new List<object>();
        if (dict.TryGetValue("friends", out friendData))
        {
            friends = (List<object>)(((Dictionary<string, object>)friendData)["data"]);
        }
        return friends;
    }

    /// <summary>
    /// Extracts email, first name, name and id from the profile response, registers them through
    /// IsValidEmail and RF2UI_Control, and then sends the account check (4021). A response that
    /// does not parse as a JSON object sends the user back to the login buttons.
    /// </summary>
    private void CallbackFacebookAPI(FBResult result)
    {
        var dict = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
        if (dict == null)
        {
            // [로그인화면으로 돌아감]
            Support.StopIndicator();
            ActiveLoginBtn();
            GlobalData.Instance().bLaunchFacebook = false;
            return;
        }
        RF2UI_Control rf2ui = RF2UI_Control.instance();
        string first_name = string.Empty;
        string name = string.Empty;
        string userid = string.Empty;

        if (dict.ContainsKey("email"))
            userEmail = dict["email"].ToString();

        if (dict.ContainsKey("first_name"))
            first_name = dict["first_name"].ToString();

        if (dict.ContainsKey("name"))
            name = dict["name"].ToString();

        if (dict.ContainsKey("id"))
            userid = dict["id"].ToString();

        isClickedLoginBtn = false;

        userName = name;
        // When the profile has no email the Facebook id is used as the account identifier instead.
        if (string.IsNullOrEmpty(userEmail))
            userEmail = userid;

        // IsValidEmail stores the identifier and name in GlobalData as a side effect and returns
        // true, so this branch depends only on RF2UI_Control being present.
        if (rf2ui != null && IsValidEmail(userEmail))
        {
            List<object> friendslist = DeserializeJSONFriends(result.Text);
            string strFriendsID = string.Empty;

            int friendscount = 0;
            // Builds a comma-separated id list; for friends 11 and 22 the string becomes "11,22,"
            // and the call below sends "2|11,22" after the trailing comma is cut off.
            foreach (Dictionary<string, object> friend in friendslist)
            {
                strFriendsID += friend["id"].ToString() + ",";
                friendscount++;
            }
            // With no friends the string stays empty, Substring is skipped, and no friend list is
            // sent.
            if (strFriendsID.Length > 0)
                rf2ui.SetFaceBookFriendsID_Long(friendscount + "|" + strFriendsID.Substring(0, strFriendsID.Length - 1));

            rf2ui.SetUserFirstName(first_name);
            rf2ui.SetFaceBookUserID_Long(userid);
            mPlayState = NOTTHING;

            Login_Btn_grp.SetActive(false);
            GlobalData.Instance().bLaunchFacebook = false;


            RF2UI_Control.instance().facebook_json.SetJsonData(PACKETINFO.REQ_CHECK_ACCOUNT_4021, true, OnCheckAccount);
        }
        else
        {
            // 페이스북에서 계정 정보를 못 얻어왔을 때,
            // [로그인화면으로 돌아감]
            if (!Login_Btn_grp.activeSelf)
            {
                Support.StopIndicator();
                ActiveLoginBtn();
                GlobalData.Instance().bLaunchFacebook = false;
            }
        }
    }

    /// <summary>
    /// Starts with every login panel hidden; Update decides later whether to show the buttons or
    /// log in automatically. Music volume is taken from the saved settings loaded here.
    /// </summary>
    void Awake()
    {
        Instance = this;

        GetGlobalData();
        Login_Btn_grp.SetActive(false);
        nickErrorMsg.gameObject.SetActive(false);
        Login_Popup.SetActive(false);
        keepGuestPopup.SetActive(false);
        nickInputPopup.SetActive(false);

        Login_Btn_grp.SetActive(false);

        GoogleLoginBtn.SetActive(true);
        GameCenterLoginBtn.SetActive(false);

        SettingData.Instance().LoadData();
        m_audio = GetComponent<AudioSource>();
        m_audio.volume = SettingData.Instance().musicVolume;
        
    }
    void Start(){}
    /// <summary>
    /// ServerStateStep drives this loop: below 1 waits; 1 reads the saved login; 10 waits for the
    /// 4023 reply; 11 waits for the social services; 12 waits for a login request; 20 and 21 wait
    /// for Game Center. Any other value, such as 13 after the buttons are shown, falls through to
    /// Escape handling.
    /// </summary>
    void Update()
    {
        if (GlobalData.Instance().ServerStateStep < 1)
        {
            return;
        }
        //서버 처리.
        else if (GlobalData.Instance().ServerStateStep == 1)
        {
            // The event banner is shown only when the server reports a nonzero ServerFBStateAD.
            facebookEvent.SetActive(GlobalData.Instance().ServerFBStateAD == 0 ? false : true);

            Label_Message.text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Message(0);
            Label_Yes.text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Message(1);
            Label_No.text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Message(2);

            // The advertising id is fetched once and cached in GlobalData.
            if (GetGlobalData().RF2IDFA == string.Empty)
            {
                string strIDFA = Support.GetIDFA();

                GetGlobalData().RF2IDFA = strIDFA;
            }
            m_bIsInitFBDone = false;
            // -2 is the "nothing saved" default, so any greater value means a previous login type
            // exists.
            GlobalData.Instance().login_SocialType = EncryptedPlayerPrefs.GetInt("LOGIN_TYPE", -2);
            GlobalData.Instance().login_SocialAccount = EncryptedPlayerPrefs.GetString("LOGIN_ACCOUNT", string.Empty);
            GlobalData.Instance().login_SocialID = EncryptedPlayerPrefs.GetString("LOGIN_UID", string.Empty);

            // A saved login is confirmed with the server (4023) first, and OnCheckSocialAccount
            // moves to step 11. Without one, the Facebook SDK is initialised and step 11 waits
            // until OnInitComplete sets m_bIsCheckFB.
            if (GlobalData.Instance().login_SocialType > -2)
            {
                m_bIsCheckFB = true;
                RF2UI_Control.instance().facebook_json.SetJsonData(PACKETINFO.REQ_CHECK_SOCIAL_ACCOUNT_4023, true, OnCheckSocialAccount);
                GlobalData.Instance().ServerStateStep = 10; //타입 체크중
            }
            else
            {
                m_bIsCheckFB = false;
                CallFBInit();
                GlobalData.Instance().ServerStateStep = 11;
            }
            return;
        }
        else if (GlobalData.Instance().ServerStateStep == 10)
        {
            return;
        }
        else if (GlobalData.Instance().ServerStateStep == 11) //다 준비되면 시작.
        {
            if (m_bIsCheckFB)
            {
                // Step 11 also waits until Google Play Games has finished connecting
                // (OnConnectGPGS sets this whatever the result) or Game Center is connected.
                if (GlobalData.Instance().bFinishConnectGPGS || Support.IsGameCenterConnect())
                {
                    // With nothing saved but an existing Facebook session, the login type is
                    // switched to Facebook so the user is logged in automatically.
                    if ((GlobalData.Instance().login_SocialType == -2) && m_bIsInitFBDone && FB.IsLoggedIn)
                    {
                        GlobalData.Instance().login_SocialType = 1;
                    }
                    else if ((GlobalData.Instance().login_SocialType == 2) || (GlobalData.Instance().login_SocialType == 3))
                    {
                        // Saved types 2 and 3 need Game Center. If it is not connected the type
                        // falls back to -2 and LoginWithSocail shows the buttons instead.
                        if (!Support.IsGameCenterConnect())
                        {
                            GlobalData.Instance().login_SocialType = -2;
                        }
                    }
                    LoginWithSocail();
                }
            }
            return;
        }
        else if (GlobalData.Instance().ServerStateStep == 12)
        {
            //로그인 요청중. 대기.
            return;
        }
        else if (GlobalData.Instance().ServerStateStep == 20 || GlobalData.Instance().ServerStateStep == 21)
        {
            // Steps 20 and 21 stay here every frame until Game Center connects. Step 20 records
            // login type 2 and step 21 type 3, then the Game Center id is used as the account
            // identifier for 4021.
            if (Support.IsGameCenterConnect())
            {
                GetGlobalData().FACEBOOKID = Support.GetGameCenterID();
                if (GlobalData.Instance().ServerStateStep == 20)
                {
                    GlobalData.Instance().login_SocialType = 2;
                }
                else
                {
                    GlobalData.Instance().login_SocialType = 3;
                }
                RF2UI_Control.instance().facebook_json.SetJsonData(PACKETINFO.REQ_CHECK_ACCOUNT_4021, true, OnCheckAccount);
                GlobalData.Instance().ServerStateStep = 12;
            }
            return;
        }

        // Escape first goes to any open popup via SetPopupKeyEvent. Otherwise it closes the guest
        // or Facebook confirmation popup, or when none is open shows a yes/no general popup.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (SetPopupKeyEvent())
            {
                return;
            }

            switch (mPlayState)
            {
                case GUEST_POPUP:
                case FACEBOOK_POPUP:
                    mPlayState = NOTTHING;
                    Login_Popup.SetActive(false);
                    break;
                default:
                    RF2UI_Control.instance().popup_control.ShowGeneralPopup(81, RF2UI_Popup_Control.PopupType.PB_YESNO);
                    break;
            }
        }
    }

    /// <summary>
    /// Copies the server's record of the saved social login into GlobalData. Any result other than
    /// 1 clears it to "nothing saved" (-2), which later shows the login buttons. Either way the
    /// state moves to step 11.
    /// </summary>
    void OnCheckSocialAccount(string wwwdata)
    {


        Result_4023 result = JsonFx.Json.JsonReader.Deserialize<Result_4023>(wwwdata);

        if (result.ret == 1)
        {
            GlobalData.Instance().login_SocialType = result.data.socialType;
            GlobalData.Instance().login_SocialAccount = result.data.socialID;
            GlobalData.Instance().login_SocialID = result.data.userid;
        }
        else
        {
            GlobalData.Instance().login_SocialType = -2;
            GlobalData.Instance().login_SocialAccount = string.Empty;
            GlobalData.Instance().login_SocialID = string.Empty;
        }
        GlobalData.Instance().ServerStateStep = 11;
    }

    /// <summary>
    /// Dispatches on the login type. -2 shows the buttons (step 13). -1 sends a guest account
    /// check. 1 goes through the Facebook init path. 2 and 3 defer to Update steps 20 and 21. Types
    /// -1 and 1 move to step 12 to wait for the reply.
    /// </summary>
    void LoginWithSocail()
    {
        if (GlobalData.Instance().login_SocialType == -2)
        {
            ActiveLoginBtn();
            GlobalData.Instance().ServerStateStep = 13;
        }
        else if (GlobalData.Instance().login_SocialType == -1)
        {
            GetGlobalData().FACEBOOKID = "-1";
            GlobalData.Instance().login_SocialType = -1;
            RF2UI_Control.instance().facebook_json.SetJsonData(PACKETINFO.REQ_CHECK_ACCOUNT_4021, true, OnCheckAccount);
            GlobalData.Instance().ServerStateStep = 12;
        }
        else if (GlobalData.Instance().login_SocialType == 1)
        {
            isClickedLoginBtn = true;

            if (m_bIsInitFBDone)
            {
                OnInitComplete();
            }
            else
            {
                CallFBInit();
            }
            GlobalData.Instance().ServerStateStep = 12;
        }
        else if (GlobalData.Instance().login_SocialType == 2)
        {
            GlobalData.Instance().ServerStateStep = 20;
        }
        else if (GlobalData.Instance().login_SocialType == 3)
        {
            GlobalData.Instance().ServerStateStep = 21;
        }
        Support.StopIndicator();
    }

    /// <summary>
    /// Entry point for the login screen: fills the localised labels, resets the popup state and
    /// music flag, and requests the server state. ServerStateStep is advanced outside this file.
    /// </summary>
    public void StartLogin()
    {
        isClickedLoginBtn = false;
        loginInfo.text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(19);
        guestLoginLabel.text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(18);
        nickPopupTitleLabel.text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(11);
        plzNickInputLabel.text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(12);
        nickDesc.text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(13);

        facebookEvent.SetActive(false);

        mPlayState = NOTTHING;
        m_bIsLogoMove = false;
        RF2UI_Control.instance().facebook_json.GetServerStateAndAd();
    }

    private static string VersionIntToString(int tver)
    {
        return (tver / 100) + "." + ((tver % 100) / 10) + "." + ((tver % 100) % 10);
    }

    /// <summary>
    /// Shows the login buttons. Music starts only on the first call after StartLogin because
    /// m_bIsLogoMove latches true.
    /// </summary>
    void ActiveLoginBtn()
    {
        Login_Btn_grp.SetActive(true);

        if (!m_bIsLogoMove)
        {
            m_bIsLogoMove = true;
            m_audio.volume = SettingData.Instance().musicVolume;
            m_audio.Play();
        }
    }
    /// <summary>
    /// Returns true when Escape was consumed by a popup, checked in this order: the general popup
    /// (a yes/no popup receives "2_positive_btn", any other receives "2_negative_btn"), the Google
    /// popup, and then the nickname popup, which is closed.
    /// </summary>
    bool SetPopupKeyEvent()
    {
        bool isPopKey= false;
        if (RF2UI_Control.instance().popup_control.Popup_General_Panel.Root.activeSelf)
        {
            if (RF2UI_Control.instance().popup_control.Popup_General_Panel.btn_grp[(int)RF2UI_Popup_Control.PopupType.PB_YESNO].activeSelf)
            {
                RF2UI_Control.instance().popup_control.SetPopup_KeyPressEvent("2_positive_btn"); //Yes
            }
            else
            {
                RF2UI_Control.instance().popup_control.SetPopup_KeyPressEvent("2_negative_btn"); //No
            }
            isPopKey = true;
        }

        if (isPopKey == false)
        {
            isPopKey = RF2UI_Control.instance().popup_control.CheckGooglePopupBackKey();
        }

        if (isPopKey == false && NGUITools.GetActive(nickInputPopup))
        {
            CloseNickProcess();
            isPopKey = true;
        }
        return isPopKey;
    }

    private void Login_Start2()
    {
        if (GameMain.Instance().CurrentScene > GameMain.SceneNum.Title) return; //로그인 화면이 아니면 리턴.

        string strIDFA = Support.GetIDFA();

        GetGlobalData().RF2IDFA = strIDFA;

        if (FB.IsLoggedIn)
        {
            startFbAPI();
        }
        else
        {
            Support.StopIndicator();
            ActiveLoginBtn();
        }
    }

    /// <summary>
    /// Always returns true. Its effect is to store the identifier and the current userName in
    /// GlobalData as FACEBOOKID and FACEBOOKNAME, which the account check reads.
    /// </summary>
    private bool IsValidEmail(string strIn)
    {
        GetGlobalData().FACEBOOKID = strIn;
        GetGlobalData().FACEBOOKNAME = userName;

        return true;
    }

    /// <summary>
    /// Clears the static Instance so no destroyed component is reached through it, and stops any
    /// indicator left running by an unfinished request.
    /// </summary>
    void OnDestroy()
    {
        Instance = null;
        mGlobalData = null;
        Support.StopIndicator();
    }

    /// <summary>
    /// Abandoning the nickname popup also logs out of Facebook, so the next Facebook button press
    /// starts a fresh login.
    /// </summary>
    void CloseNickProcess()
    {
        if (FB.IsLoggedIn)
        {
            FB.Logout();
        }

        mPlayState = 0;
        ActiveLoginBtn();
        Login_Popup.SetActive(false);
        nickInputPopup.SetActive(false);
    }

    /// <summary>
    /// Handles the account check (4021). A success with userindex 0 is a new account, and an
    /// existing account whose nickname is "0" has none set; both open the nickname popup. Otherwise
    /// the game login (4022) is sent. A failure returns to the login buttons at step 13.
    /// </summary>
    void OnCheckAccount(string wwwdata)
    {
        Result_4021 result = JsonFx.Json.JsonReader.Deserialize<Result_4021>(wwwdata);

        if (result.ret == 1)
        {

            if (result.data.userindex == 0) //신규 가입자임.    
            {
                OpenNickInputPopup();
            }
            else
            {
                if (result.data.nickName.Equals("0"))
                {
                    OpenNickInputPopup();
                }
                else
                {
                    RF2UI_Control.instance().facebook_json.SetJsonData(PACKETINFO.REQ_GAME_LOGIN_4022, true, OnGameLoginComplete);
                }
            }
        }
        else
        {
            mPlayState = NOTTHING;
            Support.StopIndicator();
            ActiveLoginBtn();
            GlobalData.Instance().ServerStateStep = 13;
        }
    }

    // 각종 버튼 클릭
    public void OnClickBtn_Login(GameObject go)
    {
        switch (go.name)
        {
            case "2_negative_btn": //"NO"
                // Guest, FaceBook
                mPlayState = NOTTHING;
                Login_Popup.SetActive(false);
                break;
            case "2_positive_btn":      //"YES"
                Login_Popup.SetActive(false);
                // Guest login uses "-1" as the account identifier, the same value LoginWithSocail
                // uses for saved guest logins.
                if (mPlayState == GUEST_POPUP)
                {
                    GetGlobalData().FACEBOOKID = "-1";
                    Login_Btn_grp.SetActive(false);
                    RF2UI_Control.instance().facebook_json.SetJsonData(PACKETINFO.REQ_CHECK_ACCOUNT_4021, true, OnCheckAccount);
                    mPlayState = GUEST_LOGIN;

                }
                else if (mPlayState == FACEBOOK_POPUP)
                {
                    isClickedLoginBtn = true;
                    CallFBLogin();
                    mPlayState = FACEBOOK_LOGIN;
                }
                break;
            case "Play_Btn":
                // Guest Login
                mPlayState = GUEST_POPUP;
                Login_Popup.SetActive(true);
                keepGuestPopup.SetActive(true);
                Login_tween.ResetToBeginning();
                Login_tween.PlayForward();
                Login_text.text = RF2UI_Control.instance().m_SourceTextData.Get_Login_Guest();

                break;
            case "PlayWithFaceBook_Btn":
                mPlayState = FACEBOOK_POPUP;
                Login_Popup.SetActive(true);
                keepGuestPopup.SetActive(true);
                Login_tween.ResetToBeginning();
                Login_tween.PlayForward();
                Login_text.text = RF2UI_Control.instance().m_SourceTextData.Get_Login_Facebook();
                break;
            case "NickRegistBtn":
                {
                    // IsBadWord returns true when the nickname is rejected, after it has already
                    // shown the reason, so the game login is sent only for an acceptable nickname.
                    if (!IsBadWord(nickInput.value))
                    {
                        // 닉네임 사용 가능하면, GM에서 게임 정보를 받는다.
                        RF2UI_Control.instance().facebook_json.SetJsonData(PACKETINFO.REQ_GAME_LOGIN_4022, true, OnGameLoginComplete);
                    }
                }
                break;
            case "GooglePlusBtn":
                // OnConnectGPGS sets the finished flag that Update step 11 waits for.
                Support.RequestConnectGPGS(OnConnectGPGS, true);
                break;

            case "CloseNickBtn":
                CloseNickProcess();
                break;

            case "Guest_Btn":

                GetGlobalData().FACEBOOKID = "-1";
                GlobalData.Instance().login_SocialType = -1;
                Login_Btn_grp.SetActive(false);
                RF2UI_Control.instance().facebook_json.SetJsonData(PACKETINFO.REQ_CHECK_ACCOUNT_4021, true, OnCheckAccount);
                break;
            case "FaceBook_Btn":
                isClickedLoginBtn = true;
                GlobalData.Instance().login_SocialType = 1;

                // Reuses OnInitComplete once the SDK is initialised. Because the login type was
                // set to 1 just above, that call fetches the profile or opens the Facebook login.
                if (m_bIsInitFBDone)
                {
                    OnInitComplete();
                }
                else
                {
                    CallFBInit();
                }
                break;
            case "GooglePlus_Btn":
                if (!Support.IsGameCenterConnect())
                {
                    GameMain.Instance().ConnectGameCenter();
                }
                // Update step 20 (or 21 below) then waits for Game Center to connect before the
                // account check is sent.
                GlobalData.Instance().ServerStateStep = 20;

                break;
            case "GameCenter_Btn":
                if (!Support.IsGameCenterConnect())
                {
                    GameMain.Instance().ConnectGameCenter();
                }
                GlobalData.Instance().ServerStateStep = 21;
                break;
        }
    }

    /// <summary>
    /// Handles the game login (4022) sent after the account check or nickname entry. ret 2 means
    /// the nickname is taken and only the error is shown, leaving the popup open. ret 1 loads the
    /// account and starts the transition to the map screen. Any other value shows an error popup.
    /// </summary>
    void OnGameLoginComplete(string wwwdata)
    {
        RF2Facebook_Json rf2fc = RF2UI_Control.instance().facebook_json;
        rf2fc.result_Json_4020 = JsonFx.Json.JsonReader.Deserialize<Result_4020>(wwwdata);

        if (rf2fc.result_Json_4020.ret == 2)
        {
            nickErrorMsg.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("DuplicateNick");
            nickErrorMsg.gameObject.SetActive(true);
            Invoke("NickErrorClose", 1.5f);
        }
        else if (rf2fc.result_Json_4020.ret == 1)
        {
            RF2UI_Control.instance().MemberShipGrp.SetVip((rf2fc.result_Json_4020.data.vipUse == 1) ? true : false, rf2fc.result_Json_4020.data.vipEndTime, rf2fc.result_Json_4020.data.vipFreeEndTime);
            Player.Instance().VipRemainDays = rf2fc.result_Json_4020.data.remainDay;

            {
                // VIP energy is set only for vipMax 7 (50) or 30 (100); any other value leaves
                // VipEnergy unchanged.
                if (rf2fc.result_Json_4020.data.vipMax == 7) Player.Instance().VipEnergy = 50;
                else if (rf2fc.result_Json_4020.data.vipMax == 30) Player.Instance().VipEnergy = 100;
            }

            GlobalData.Instance().UserIndexID = rf2fc.result_Json_4020.data.userindex;
            Adbrix.Instance.UserID = rf2fc.result_Json_4020.data.userindex.ToString();

            // The full player state is copied from the server only when syncData is at least 6;
            // below that, Player keeps its existing data.
            if (rf2fc.result_Json_4020.data.syncData >= 6)
            {
                SettingData.Instance().LoadData();
                SoundManager.Instance().SetVolume(SettingData.Instance().soundVolume);
                NGUITools.soundVolume = SettingData.Instance().soundVolume;
                Player player = Player.Instance();

                player.Reset();

                // Server levels count from 1 and the rank index from 0, so level 1 becomes index
                // 0; the fish tank level below is shifted the same way.
                player.rankMan.SetCurRank4001(rf2fc.result_Json_4020.data.userLv - 1, 0, 0);

                player.CurExp = rf2fc.result_Json_4020.data.userExp;
                player.NextExp = rf2fc.result_Json_4020.data.nextExp;
                player.TotalExp = rf2fc.result_Json_4020.data.totalExp;

                player.GetTempCoins = player.Coins = rf2fc.result_Json_4020.data.SC;
                player.GetTempBucks = player.Bucks = rf2fc.result_Json_4020.data.coin;

                // gauge arrives as a percentage, so 75 becomes 0.75.
                player.SetTheHookBarValue = rf2fc.result_Json_4020.data.gauge / 100.0f;

                player.SetItem(408, rf2fc.result_Json_4020.data.item408);
                player.SetItem(409, rf2fc.result_Json_4020.data.item409);
                player.SetItem(410, rf2fc.result_Json_4020.data.item410);
                player.SetItem(411, rf2fc.result_Json_4020.data.item411);
                player.SetItem(412, rf2fc.result_Json_4020.data.item412);
                player.SetItem(413, rf2fc.result_Json_4020.data.item413);
                player.SetItem(414, rf2fc.result_Json_4020.data.item414);
                player.SetItem(415, rf2fc.result_Json_4020.data.item415);
                player.SetItem(416, rf2fc.result_Json_4020.data.item416);
                player.SetItem(417, rf2fc.result_Json_4020.data.item417);
                player.SetItem(418, rf2fc.result_Json_4020.data.item418);

                player.Energy = rf2fc.result_Json_4020.data.energy;
                player.EnergyTime = rf2fc.result_Json_4020.data.energyTime;

                player.FishTanks.SetLevel(rf2fc.result_Json_4020.data.fishTank - 1);
                player.TempUpgrade = rf2fc.result_Json_4020.data.tempUpgrade;


                rf2fc.mFriendEvent.SetFriendship_Point(rf2fc.result_Json_4020.data.fPoint);
                player.GaPoint = rf2fc.result_Json_4020.data.gaPoint;

                try
                {
                    // fishid and fishwe are parallel comma-separated lists. For "3,7" and "1.5,0",
                    // fish 3 is loaded with size 1.5 and fish 7 is skipped because its size is 0.
                    string[] fishID = rf2fc.result_Json_4020.data.fishid.Split(',');
                    string[] fishSize = rf2fc.result_Json_4020.data.fishwe.Split(',');


                    if (fishID.Length > 0 && fishSize.Length > 0)
                    {
                        for (int i = 0; i < fishID.Length; ++i)
                        {
                            FishData fishData = GlobalData.Instance().GetFishDataOriginal(int.Parse(fishID[i].ToString()));

                            // InvariantCulture makes "1.5" parse with a dot as the decimal
                            // separator on every device locale.
                            fishData.Size = float.Parse(fishSize[i].ToString(), CultureInfo.InvariantCulture);

                            if (fishData.Size > 0)
                            {
                                player.FishTanks.LaodFishData(fishData);

                                // Each loaded fish also raises the stored best size for its index
                                // when it is larger.
                                if (fishData.Size > player.FishTanks.GetBesFishSize((int)fishData.index))
                                {
                                    player.FishTanks.SetBestSize((int)fishData.index, fishData.Size);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    Debug.Log("catch");
                }

                rf2fc.Game_GetQuestList();
                rf2fc.Energy_Sync();
                rf2fc.GetDailyMissionList();
                RF2UI_Control.instance().resetShowDailyBonus();
                rf2fc.DailyConnectCheck();
                rf2fc.GetChampTopRankerList();
                rf2fc.GetNowPlayMission();

                string strFirstInstallCheck = PlayerPrefs.GetString("RF2FirstInstallCheck", "0");

                if (strFirstInstallCheck.Equals("0"))
                {
                    PlayerPrefs.SetString("RF2FirstInstallCheck", "1");
                    PlayerPrefs.Save();
                }
                player.LoadUseItemState(GlobalData.Instance().UserIndexID);
            }

            Player.Instance().CheckEnergy = true;

            // The bad-word list is dropped after login, so a later nickname popup fetches it
            // again.
            if (badwords != null)
            {
                badwords.Clear();
                badwords = null;
            }

            Login_Popup.SetActive(false);
            nickInputPopup.SetActive(false);

            GameMain.Instance().NICKNAME = rf2fc.result_Json_4020.data.nickName;



            // 게임 정보 받고, 맵 리스트, 이벤트 정보 가져오기
            GetMapList();

            // GetMapList raises the block panel, and WaitPackets lowers it and enters the game
            // once its conditions hold.
            StartCoroutine(WaitPackets());

            GlobalData.Instance().SaveLoginInfo();

        }
        else
        {
            PopupManager.Instance().ShowPopup(PopupWindowUI.WindowType.PW_SHORT, PopupWindowUI.ButtonType.PB_OK, 31);
        }

        Support.StopIndicator();
    }

    void OnConnectGPGS(bool success)
    {
        GlobalData.Instance().bLaunchGPGS = false;
        GlobalData.Instance().bFinishConnectGPGS = true;
    }

    /// <summary>
    /// Builds the lowercase bad-word lookup grouped by first character, then reopens the nickname
    /// popup, which now finds the list loaded. A failed reply leaves badwords null and no popup
    /// opens.
    /// </summary>
    public void OnBadWordList(string wwwdata)
    {
        Result_2001 result = JsonFx.Json.JsonReader.Deserialize<Result_2001>(wwwdata);
        if (result.ret == 1)
        {
            badwords = new Dictionary<string, List<string>>();
            for (int i = 0; i < result.data.WordList.Count; i++)
            {
                string word = result.data.WordList[i].word.ToLower();
                string key = word.Substring(0, 1);
                string realword = word;
                if (badwords.ContainsKey(key))
                {
                    badwords[key].Add(realword);
                }
                else
                {
                    badwords.Add(key, new List<string>());
                    badwords[key].Add(realword);
                }
            }

            OpenNickInputPopup();
        }
    }

    /// <summary>
    /// With no bad-word list yet, requests it and returns; OnBadWordList calls back here once the
    /// list is built.
    /// </summary>
    private void OpenNickInputPopup()
    {
        if (badwords == null)
        {
            RF2UI_Control.instance().facebook_json.SetJsonData(PACKETINFO.REQ_BADWORD_2001, false, OnBadWordList);
            return;
        }
        RF2UI_Control.instance().blockPanel.SetActive(false);
        keepGuestPopup.SetActive(false);
        Login_Popup.SetActive(true);
        Login_tween.ResetToBeginning();
        Login_tween.PlayForward();
        nickInputPopup.SetActive(true);
    }

    private void NickErrorClose()
    {
        nickErrorMsg.gameObject.SetActive(false);
    }

    /// <summary>
    /// Lowercases the input, then rejects it with a message shown for 1.5 seconds if it is empty,
    /// shorter than 2 or longer than 10 characters, contains anything other than ASCII letters,
    /// digits or Hangul syllables, or contains a listed bad word.
    /// </summary>
    public bool IsBadWord(string value)
    {
        value = value.ToLower();
        if (string.IsNullOrEmpty(nickInput.value))
        {
            nickErrorMsg.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("InputNick");
            nickErrorMsg.gameObject.SetActive(true);
            Invoke("NickErrorClose", 1.5f);
            return true;
        }

        if ((value.Length < 2) || (value.Length > 10))
        {
            nickErrorMsg.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("ErrorNick");
            nickErrorMsg.gameObject.SetActive(true);
            Invoke("NickErrorClose", 1.5f);
            return true;
        }

        if (Regex.IsMatch(value, @"[^a-zA-Z0-9가-힣]"))
        {
            nickErrorMsg.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("SpecialNick");
            nickErrorMsg.gameObject.SetActive(true);
            Invoke("NickErrorClose", 1.5f);
            return true;
        }

        // For each character, only the bad words starting with that character are tested against
        // the whole nickname. For "abc" and a listed "bc", the check at "b" finds "bc" and rejects
        // it.
        for (int i = 0; i < value.Length; i++)
        {
            string key = value.Substring(i, 1);
            if (badwords.ContainsKey(key))
            {
                List<string> lists = badwords[key];
                for (int j = 0; j < lists.Count; j++)
                {
                    if (value.Contains(lists[j]))
                    {
                        nickErrorMsg.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("BadNick");
                        nickErrorMsg.gameObject.SetActive(true);
                        Invoke("NickErrorClose", 1.5f);
                        return true;
                    }
                }
            }
        }

        int startIdx = -1;
				
				int length = value.Length;
				for(int k=0;k<length;k++)
				{
					char uniChar = value[k];
					
					if((uniChar >= 0xAC00) && (uniChar <= 0xD7AF))
					{
						if(startIdx == -1)
						{
							startIdx = k + 1;
							continue;
						}
						else
						{
							int diff = k - startIdx;
							
							if(diff <= 0)
							{
								startIdx = k + 1;
								continue;
							}
							else
							{
								value = value.Remove(startIdx,diff);
								startIdx = -1;
								length = value.Length;
								k = -1;
							}
						}
					}
				}

        return false;
    }

    #region After Login
    /// <summary>
    /// Runs once WaitPackets finishes: removes any leftover map camera, loads achievements, tags
    /// the analytics cohort as Facebook or guest by the current session, and switches to the
    /// map-select scene.
    /// </summary>
    void StartUI()
    {

            if(GameObject.FindGameObjectWithTag("MapCamera") != null) {
                Destroy(GameObject.FindGameObjectWithTag("MapCamera"));
            }
        GlobalData.Instance().CheckStart = true;
        // The bucks-sync flag makes the first entry also load the user's own Facebook friend
        // textures.
        if (!GlobalData.Instance().IsCheckBucksSync_MainUI)
        {
            FileIO.Instance().AchivementLoad();
            GameCenterData.CheckAchievement();
            GlobalData.Instance().IsCheckBucksSync_MainUI = true;

            RF2UI_Control.instance().GetFaceBookFriendsTextureMy();
        }

        Support.RequestItem();
        FileIO.Instance().AchivementLoad();
        GameCenterData.CheckAchievement();

        string login_tpye = string.Empty;
        if (FB.IsLoggedIn)
        {
            login_tpye = "Login_Facebook";
            Adbrix.Instance.AdbrixSetCustomCohort(0, "User_Facebook");
        }
        else
        {
            login_tpye = "Login_Guest";
            Adbrix.Instance.AdbrixSetCustomCohort(0, "User_Guest");
        }

        // Cohort 1 records the displayed rank, which is Rank plus one.
        Adbrix.Instance.AdbrixSetCustomCohort(1, "" + (Player.Instance().Rank + 1));
        Adbrix.Instance.AdbrixFirstTimeExperience("LOGIN", login_tpye);
        Adbrix.Instance.AdbrixRetention(login_tpye);

        Support.StopIndicator();

        GameMain.Instance().ChangeScene(GameMain.SceneNum.MapSelect);

        NowPlay.Instance.Connect();
    }

    public void EndUI()
    {
        FileIO.Instance().AchivementLoad();
        GameCenterData.CheckAchievement();
        
    }

    /// <summary>
    /// Sent with no callback. WaitPackets does not inspect this reply directly but waits for
    /// result_Json_2040 and the daily album flag.
    /// </summary>
    private void GetMapList()
    {
        RF2UI_Control.instance().blockPanel.SetActive(true);
        RF2UI_Control.instance().facebook_json.SetJsonData(PACKETINFO.REQ_NEW_MAP_LIST_5017, false, null);
    }

    /// <summary>
    /// Waits frame by frame, first for result_Json_2040 to be filled and then for the daily album
    /// check, before unblocking input and starting the game UI.
    /// </summary>
    IEnumerator WaitPackets()
    {
        do
        {
            yield return null;
        } while (RF2UI_Control.instance().facebook_json.result_Json_2040 == null);

        do
        {
            yield return null;
        } while (!DailyAlbum.Instance.isCheckDailyAlbum);

        RF2UI_Control.instance().blockPanel.SetActive(false);
        StartUI();
    }
    #endregion

    public void CheckUnLoadResource() { StartCoroutine(UnloadResources()); }       // 리소스 해제
    /// <summary>
    /// Waits until the end of the frame, releases NGUI draw calls, waits for unused assets to
    /// unload, and then runs a garbage collection.
    /// </summary>
    private IEnumerator UnloadResources()
    {
        yield return new WaitForEndOfFrame();

        UIDrawCall.ReleaseAll();

        yield return Resources.UnloadUnusedAssets();

        System.GC.Collect();
    }
}
