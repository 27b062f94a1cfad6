using UnityEngine;

/// <summary>
/// The lure of the fishing screen. Sits on the lure node with its lureControl (the node the line
/// ends at) and carries the model of the selected lure.
/// </summary>
public class LureManager : MonoBehaviour
{
	private static LureManager inst = null;
	public static LureManager Instance()
	{
		if (inst == null)
		{
			inst = FindObjectOfType(typeof(LureManager)) as LureManager;
		}
		return inst;
	}

	public lureControl lureCon;
	public GameObject lureObject;		// 루어 모델
	public LureData lureData;			// 사용 중인 루어

	private Transform nodeParent;

	void Awake()
	{
		lureCon = GetComponent<lureControl>();
		nodeParent = transform.parent;
	}

	void Start()
	{
		ChangeLure();
	}

	/// <summary>
	/// Loads the model of the player's selected lure in place of the current one.
	/// </summary>
	public void ChangeLure()
	{
		lureData = Player.Instance().GetSelectLureData();
		if (lureData == null)
			return;

		if (lureObject != null)
			Destroy(lureObject);

		lureObject = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Lure_prefab/", lureData.abPrefabPath);
		lureObject.transform.position = transform.position;
		lureObject.transform.parent = transform;

		lureCon.SetLureObject(lureObject);
	}

	/// <summary>
	/// Hangs the lure on the rod tip (true) so it follows the rod, or frees it again (false).
	/// </summary>
	public void ConnectRodEdge(bool bConnect)
	{
		rigidbody.velocity = Vector3.zero;

		if (bConnect)
		{
			transform.position = lureCon.rodEdge.position;
			transform.parent = lureCon.rodEdge;
		}
		else
		{
			transform.parent = nodeParent;
		}
	}

	/// <summary>
	/// Casts the lure.
	/// </summary>
	public void LureShot()
	{
		lureCon.Cast();
	}

	/// <summary>
	/// Hides the lure model (the lure is under water).
	/// </summary>
	public void DisableObject()
	{
		lureObject.SetActive(false);
	}

	/// <summary>
	/// Shows the lure model again.
	/// </summary>
	public void EnableLureBody()
	{
		lureObject.SetActive(true);
	}

	/// <summary>
	/// Shows the lure model and brings the lure back in reach of the rod tip.
	/// </summary>
	public void EnableObject()
	{
		EnableLureBody();
		lureCon.ResetLurePos();
	}

	/// <summary>
	/// Hooks the fish's body to the lure's joint.
	/// </summary>
	public void SetFishObject(Rigidbody fishBody)
	{
		hingeJoint.connectedBody = fishBody;
	}
}
