/// <summary>
/// One line of a dialogue: the text, already localized, and the face shown beside it.
/// </summary>
public class ConversationData
{
	public string		mText			= string.Empty;
	public string		mFaceKey		= string.Empty;

	public static ConversationData CreateData(string _text, string _faceKey)
	{
		ConversationData _data = new ConversationData();
		_data.mText = _text;
		_data.mFaceKey = _faceKey;
		return _data;
	}
}
