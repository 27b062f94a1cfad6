using UnityEngine;

/// <summary>
/// The title scene's script. It points the client at the server of this build kind (the 2050
/// reply then gives the game server), starts the platform sign-in the login waits for, and shows
/// the terms until they are agreed; after that the login starts.
/// </summary>
public class Title : MonoBehaviour
{
	public static Title Instance { get; private set; }

	public GameObject termPolicy;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		GlobalData.Str_Server_Ip = GlobalData.SERVER_IP[GlobalData.BuildServerKind];
		GameMain.Instance().ConnectGameCenter();

		if (EncryptedPlayerPrefs.GetInt("AgreeTerm", 0) == 1)
			CheckABVersion();
		else
			termPolicy.SetActive(true);
	}

	public void CheckABVersion()
	{
		FaceBookID_Login_NGUI.Instance.StartLogin();
	}

	void OnDestroy()
	{
		Instance = null;
	}
}
