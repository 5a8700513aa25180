namespace QuavaVan
{
	/// <summary>
	/// The 2144 channel's bind account dialog: the bind account dialog, binding through that
	/// channel's account manager, with the same "ChangeServerHint" line.
	/// </summary>
	public class Mono2144BindAccountDialog : MonoBindAccountDialog
	{
	}
}
