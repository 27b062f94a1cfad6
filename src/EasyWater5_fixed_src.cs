/*
 * Scrolls a water material. Start reads per-layer direction and speed floats from the renderer's
 * own material instance. Each frame, Update advances six timers and turns them into distortion and
 * two UV offsets. It resets any timer whose offset has passed ±1, then writes the two vectors back
 * to the shader.
 */
using UnityEngine;

public class EasyWater5_fixed_src : MonoBehaviour 
{
	/// <summary>
	/// Replaced in Start by the MeshRenderer's material instance, so a material assigned in the
	/// Inspector is not used.
	/// </summary>
	public Material _sharder;
	public float fmulTime = 0.05f;
	private Vector4 _vector4 = Vector4.zero;
	private Vector4 _vector4UV = Vector4.zero;

	/// <summary>
	/// All six timers grow at the same rate. They drift apart only because each one resets
	/// separately.
	/// </summary>
	float fTimeX=0.0f;
	float fTimeY=0.0f;

	float fTimeUV2X=0.0f;
	float fTimeUV2Y=0.0f;

	float fTimeUV3X=0.0f;
	float fTimeUV3Y=0.0f;

	private float _DistortionDirectionX;
	private float _DistortionDirectionY;
	
	private float _UV1DirectionX;
	private float _UV1DirectionY;
	
	private float _UV2DirectionX;
	private float _UV2DirectionY;
	
	private float _MainTexSpeed;
	private float _DistortionSpeed;
	private float _Texture2Speed;

	void  Start () 
	{
		_sharder = GetComponent<MeshRenderer>().material;
		_DistortionDirectionX = _sharder.GetFloat("_DistortionDirectionX");
		_DistortionDirectionY = _sharder.GetFloat("_DistortionDirectionY");

		_UV1DirectionX = _sharder.GetFloat("_UV1DirectionX");
		_UV1DirectionY = _sharder.GetFloat("_UV1DirectionY");

		_UV2DirectionX = _sharder.GetFloat("_UV2DirectionX");
		_UV2DirectionY = _sharder.GetFloat("_UV2DirectionY");

		_MainTexSpeed = _sharder.GetFloat("_MainTexSpeed");
		_DistortionSpeed = _sharder.GetFloat("_DistortionSpeed");
		_Texture2Speed = _sharder.GetFloat("_Texture2Speed");
	}

	void Update ()
	{
		// Each timer gains deltaTime × fmulTime; at the default 0.05 that is 0.05 per second.
		fTimeX += Time.deltaTime * fmulTime;
		fTimeY += Time.deltaTime * fmulTime;
		fTimeUV2X += Time.deltaTime * fmulTime;
		fTimeUV2Y += Time.deltaTime * fmulTime;
		fTimeUV3X += Time.deltaTime * fmulTime;
		fTimeUV3Y += Time.deltaTime * fmulTime;
		
		// Offset = direction × speed × timer. For example, a direction of 1 and a speed of 2 give
		// 0.1 per second at the default rate, so that axis passes 1 after about 10 s.
		_vector4.x = _DistortionDirectionX * _DistortionSpeed * fTimeX;
		_vector4.y = _DistortionDirectionY * _DistortionSpeed * fTimeY;
		_vector4UV.x = _UV1DirectionX * _MainTexSpeed * fTimeUV2X;
		_vector4UV.y = _UV1DirectionY * _MainTexSpeed * fTimeUV2Y;
		_vector4UV.z = _UV2DirectionX * _Texture2Speed *fTimeUV3X;
		_vector4UV.w = _UV2DirectionY * _Texture2Speed * fTimeUV3Y;
		
		// When an offset leaves [-1, 1], only its timer resets. The value over 1 computed this
		// frame is still sent, and the next frame starts again near 0.
		if(_vector4.x > 1.0f || _vector4.x < -1.0f)
		{
			fTimeX = 0.0f;
		}
		if(_vector4.y > 1.0f || _vector4.y < -1.0f)
		{
			fTimeY = 0.0f;
		}
		if(_vector4UV.x> 1.0f || _vector4UV.x < -1.0f)
		{
			fTimeUV2X = 0.0f;
		}
		if(_vector4UV.y > 1.0f || _vector4UV.y < -1.0f)
		{
			fTimeUV2Y = 0.0f;
		}
		if(_vector4UV.z > 1.0f || _vector4UV.z < -1.0f)
		{
			fTimeUV3X = 0.0f;
		}
		if(_vector4UV.w > 1.0f || _vector4UV.w < -1.0f)
		{
			fTimeUV3Y = 0.0f;	
		}
		
		
		_sharder.SetVector("_DistortionSpeedSrc" , _vector4);
		_sharder.SetVector("_DistortionMultiply23", _vector4UV);
	}
}
