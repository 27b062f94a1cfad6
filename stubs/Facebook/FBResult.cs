// Stand-in for the Facebook SDK for Unity's FBResult: the outcome handed to a FacebookDelegate.
public class FBResult
{
	private readonly string text;
	private readonly string error;

	internal FBResult(string text, string error)
	{
		this.text = text;
		this.error = error;
	}

	/// <summary>The reply body (empty when the call failed).</summary>
	public string Text
	{
		get { return text; }
	}

	/// <summary>Why the call failed, or null when it succeeded.</summary>
	public string Error
	{
		get { return error; }
	}
}
