/*
 * Writes files into a temporary data folder, asks for them through `UFResource` with success and
 * fail callbacks, and runs engine frames with `Host.RunUntil` until a callback has set a local
 * variable. `MakeDataFolder` resets `Host`, points it at the folder and re-initialises
 * `ResPathMgr` and `UFResource` before each request. The tests check three cases: bytes delivered
 * unchanged, a missing file reaching the fail callback, and a copy under `Application.dataPath`'s
 * dragon/assets folder taking the place of the package's copy.
 */
using System.IO;
using ResMgr.Resource;
using UnityEngine;
using Xunit;

// The resource layer (003_Resource): a request by path, answered once the engine's frames have loaded it.
[Collection("Game")]
public class ResourceTests
{
	static string s_root;

	// ResPathMgr fixes its roots once a process, so every test here shares one folder
	static string MakeDataFolder()
	{
		// The root is made once on first use, and later calls reuse it.
		if (s_root == null)
			s_root = Path.Combine(Path.GetTempPath(), "game-res-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(s_root, "data", "Document", "android"));
		Host.Reset();
		Host.Init(Path.Combine(s_root, "run"), Path.Combine(s_root, "data"), Path.Combine(s_root, "run"));
		ResPathMgr.Init();
		// `DeInit` comes before `Init`, so every test runs against a resource layer that was
		// started again.
		UFResource.DeInit();
		UFResource.Init();
		return Path.Combine(s_root, "data");
	}

	[Fact]
	public void ConfigBytesReachTheCallbackAndAMissingFileReachesTheFailCallback()
	{
		string data = MakeDataFolder();
		byte[] rows = { 1, 0, 0, 0, 2, 0, (byte)'h', (byte)'i' };
		File.WriteAllBytes(Path.Combine(data, "Document", "android", "Test.unity3d"), rows);

		// as ConfFact.ReqConf asks for a table
		byte[] got = null;
		UFResource.ReqBytes(ResPathMgr.GetRemoteAssetPath(ResPathMgr.ConfigPath, "Test.unity3d"), b => got = b, null, true, UFResUseType.ConfigBytes);
		Assert.True(Host.RunUntil(() => got != null, 100));
		// The eight arbitrary bytes must arrive whole and in order.
		Assert.Equal(rows, got);

		string failed = null;
		string text = null;
		UFResource.ReqText(ResPathMgr.GetRemoteAssetPath(ResPathMgr.VersionPath, "missing.xml"), t => text = t, f => failed = f);
		Assert.True(Host.RunUntil(() => failed != null, 100));
		Assert.Null(text);
		Assert.EndsWith("missing.xml", failed);
	}

	[Fact]
	public void APatchedCopyInThePersistentFolderWinsOverThePackagesCopy()
	{
		string data = MakeDataFolder();
		File.WriteAllBytes(Path.Combine(data, "Document", "android", "Patched.unity3d"), new byte[] { 1 });
		string patched = Path.Combine(Application.dataPath, "dragon", "assets", "Document", "android");
		Directory.CreateDirectory(patched);
		File.WriteAllBytes(Path.Combine(patched, "Patched.unity3d"), new byte[] { 2 });

		byte[] got = null;
		UFResource.ReqBytes(ResPathMgr.GetRemoteAssetPath(ResPathMgr.ConfigPath, "Patched.unity3d"), b => got = b, null, true, UFResUseType.ConfigBytes);
		Assert.True(Host.RunUntil(() => got != null, 100));
		// The package's copy holds 1 and the patched copy holds 2, so getting 2 shows the patched
		// file was read.
		Assert.Equal(new byte[] { 2 }, got);
	}
}
