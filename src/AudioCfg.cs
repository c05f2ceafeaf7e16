/// <summary>
/// 音频资源路径（Resources下）
/// </summary>
public class AudioCfg
{
	/// <summary>
	/// These are paths inside a Resources folder with no file extension, and AudioManger loads them
	/// with Resources.Load. A mistyped string gives a null clip.
	/// </summary>
	public class BackMusic
	{
		public const string normal = "Audio/BackMusic/normal";
		public const string night = "Audio/BackMusic/night";
		public const string fog = "Audio/BackMusic/fog";
		public const string muji = "Audio/BackMusic/muji";
		public const string loadingSoundPath = "Audio/BackMusic/loading";
	}

	/// <summary>
	/// Each constant is a full path, not a file name, and is passed as the path argument to
	/// PlayGeneAudio or PlayBackAudio.
	/// </summary>
	public class UISound
	{
		public const string btn_close = "Audio/UI/btn_close";
		public const string GameFail = "Audio/UI/GameFail";
		public const string startConfirm = "Audio/UI/startConfirm";
		public const string OpenPanel = "Audio/UI/OpenPanel";
		public const string ClosePanel = "Audio/UI/ClosePanel";
	}

	public class Gun
	{
		public const string RELOAD = "Audio/Gun/reload";
		public const string SNIPERSHOOT = "Audio/Gun/snipershoot";
		public const string KNIFESHOOT = "Audio/Gun/knifeshoot";
	}

	public class Player
	{
		public const string HIT_METAL = "Audio/Player/hit_metal";
	}
}
