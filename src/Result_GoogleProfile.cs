using UnityEngine;

// Google+ people API reply (fields=image).
public class Result_GoogleProfile
{
	public Result_GoogleProfile_Image image;

	public class Result_GoogleProfile_Image
	{
		public string url;
	}
}
