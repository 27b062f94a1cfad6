/*
 * Holds four ParticleControl effects, hides them all when the scene starts and can destroy any
 * still running, reached through a cached singleton lookup.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour {

	public ParticleControl basic;
	public ParticleControl lureFalll;
	public ParticleControl fishBite;
	public ParticleControl catchFish;

	public ParticleManager()
	{
		
	}
	
	#region instance
	private static ParticleManager inst = null;
	public static ParticleManager Instance()
	{
		if( inst == null )
		{
			inst = FindObjectOfType( typeof(ParticleManager) ) as ParticleManager;
		}
		return inst;
	}
	#endregion
	void Start ()
	{
		basic.Hide();
		lureFalll.Hide();
		fishBite.Hide();
		catchFish.Hide();
	}
	
	void Update ()
	{
	}

	/// <summary>
	/// Destroys only effects whose IsEnded is false and leaves finished ones alone.
	/// </summary>
	public void DestoryAllParticle()
	{
		if( !basic.IsEnded )
		{	
			basic.DestroyParticle();
		}
		if( !lureFalll.IsEnded )
		{	
			lureFalll.DestroyParticle();
		}
		if( !fishBite.IsEnded )
		{	
			fishBite.DestroyParticle();
		}
		if( !catchFish.IsEnded )
		{	
			catchFish.DestroyParticle();
		}
		
	}
}
