using UnityEngine;

/// <summary>
/// One particle effect of the fishing screen (ParticleManager holds four): shown on demand, and
/// hidden again when it is over.
/// </summary>
public class ParticleControl : MonoBehaviour
{
	/// <summary>
	/// True while the effect is not shown.
	/// </summary>
	public bool IsEnded
	{
		get { return !gameObject.activeSelf; }
	}

	public void Show()
	{
		gameObject.SetActive(true);
		foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
			ps.Play();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Stops the effect, removes its particles and hides it.
	/// </summary>
	public void DestroyParticle()
	{
		foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
		{
			ps.Stop();
			ps.Clear();
		}
		gameObject.SetActive(false);
	}

	public void particleScale(float scale)
	{
		transform.localScale = Vector3.one * scale;
	}
}
