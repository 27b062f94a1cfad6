/*
 * Unity component reached through a lazily located singleton, offering calls to start and end a
 * recording and callbacks for recording and thumbnail events.
 */
using UnityEngine;

public class FishingReplay : MonoBehaviour
{
	private bool bIsSupport = false;
	
	#region singleton
	static private FishingReplay inst = null;
	static public FishingReplay Instance(){
		if (inst == null){
			// With no FishingReplay in the scene, inst stays null, so each call searches again and
			// returns null.
			inst = FindObjectOfType(typeof(FishingReplay)) as FishingReplay;
		}
		return inst;
	}
	#endregion
	
	void Awake() {
	}
	
	void Start () {
	}
	
	void Update () {
	
	}
	
	
	void OnDestroy(){
	}
	
	
	public void RecordingStartedDelegate(){
	}
	
	public void RecordingStoppedDelegate(){
	}
	
	public void ThumbnailReadyAtFilePathDelegate(string path){
	}
	
	
	public void StartRecord(){
	}
	
	public void EndRecord(){
	}
}
