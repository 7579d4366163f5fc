/// <summary>
/// Forwards server calls to Mgr.RPC, doing nothing while it is null.
/// </summary>
internal class AppInvoker
{
	#region RPC
	public static void CallServer(short code, params object[] obj)
	{
		if (Mgr.RPC != null)
		{
			Mgr.RPC.CallServer(code, obj);
		}
	}
	#endregion
}
