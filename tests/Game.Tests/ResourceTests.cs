using System.IO;
using ResMgr.Resource;
using UnityEngine;
using Xunit;

// The resource layer (003_Resource): a request by path, answered once the engine's frames have loaded it.
[Collection("Game")]
public class ResourceTests
{
	static string MakeDataFolder()
	{
		string root = Path.Combine(Path.GetTempPath(), "game-res-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(root, "data", "Document", "android"));
		Host.Reset();
		Host.Init(Path.Combine(root, "run"), Path.Combine(root, "data"), Path.Combine(root, "run"));
		ResPathMgr.Init();
		return Path.Combine(root, "data");
	}

	[Fact]
	public void ConfigBytesReachTheCallbackAndAMissingFileReachesTheFailCallback()
	{
		string data = MakeDataFolder();
		byte[] rows = { 1, 0, 0, 0, 2, 0, (byte)'h', (byte)'i' };
		File.WriteAllBytes(Path.Combine(data, "Document", "android", "Test.unity3d"), rows);
		UFResource.Init();

		// as ConfFact.ReqConf asks for a table
		byte[] got = null;
		UFResource.ReqBytes(ResPathMgr.GetRemoteAssetPath(ResPathMgr.ConfigPath, "Test.unity3d"), b => got = b, null, true, UFResUseType.ConfigBytes);
		Assert.True(Host.RunUntil(() => got != null, 100));
		Assert.Equal(rows, got);

		string failed = null;
		string text = null;
		UFResource.ReqText(ResPathMgr.GetRemoteAssetPath(ResPathMgr.VersionPath, "missing.xml"), t => text = t, f => failed = f);
		Assert.True(Host.RunUntil(() => failed != null, 100));
		Assert.Null(text);
		Assert.EndsWith("missing.xml", failed);
	}
}
