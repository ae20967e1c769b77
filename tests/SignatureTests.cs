/*
 * Checks the app signature file written into the working directory on desktop players. Its id is
 * taken from the player's own managed assembly, computed the way the engine's native call computes
 * it. Its signature is reset to a placeholder whenever that id changes. A second test builds the
 * AR rig on a Windows player and checks that the camera starts at the screen's size and that the
 * file is written.
 */
using System.IO;
using System.Text;
using System.Xml;
using TelsaVik;
using UnityEngine;
using Xunit;

/// <summary>
/// The desktop players' app signature file, kept by SignatureAuthManager in the working directory.
/// </summary>
public class SignatureTests : SceneTest
{
    /// <summary>
    /// Sets the platform and data path for the player, then writes the assembly where that player
    /// keeps it: Game_Data/Managed on Windows, Game.app/Contents/Resources/Data/Managed otherwise.
    /// </summary>
    private string WriteAssembly(RuntimePlatform player, string content)
    {
        Application.platform = player;
        Application.dataPath = Path.Combine(folder, player == RuntimePlatform.WindowsPlayer ? "Game_Data" : "Game.app/Contents");
        string managed = Path.Combine(Application.dataPath, player == RuntimePlatform.WindowsPlayer ? "Managed" : "Resources/Data/Managed");
        Directory.CreateDirectory(managed);
        File.WriteAllText(Path.Combine(managed, "Assembly-CSharp.dll"), content);
        return content;
    }

    /// <summary>
    /// Gives the expected id by passing the same content to the native call; the 128-byte buffer
    /// takes the id and length[0] its character count.
    /// </summary>
    private static string EngineAppId(string content)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(content);
        byte[] appId = new byte[128];
        int[] length = new int[1];
        Native.createCurrentAppId(bytes, bytes.Length, appId, length);
        return Encoding.ASCII.GetString(appId, 0, length[0]);
    }

    /// <summary>
    /// Reads the text of a child element of the signature file's root.
    /// </summary>
    private string Stored(string element)
    {
        XmlDocument document = new XmlDocument();
        document.Load(Path.Combine(folder, "ApplicationSignature.xml"));
        return document.DocumentElement.SelectSingleNode(element).InnerText;
    }

    [Theory]
    [InlineData(RuntimePlatform.WindowsPlayer)]
    [InlineData(RuntimePlatform.OSXPlayer)]
    public void EachPlayerKeepsTheIdOfItsOwnAssembly(RuntimePlatform player)
    {
        string assembly = WriteAssembly(player, "first build");
        SignatureAuthManager.getInstance().setAppIdAndSignature();
        Assert.Equal(EngineAppId(assembly), Stored("AppId"));
        Assert.Equal("_Invalid_Signature_", Stored("AppSignature"));

        string file = Path.Combine(folder, "ApplicationSignature.xml");
        // The signature is set by editing the file, and an unchanged assembly keeps the edited
        // signature on the next call.
        File.WriteAllText(file, File.ReadAllText(file).Replace("_Invalid_Signature_", "signed-for-first-build"));
        SignatureAuthManager.getInstance().setAppIdAndSignature();
        Assert.Equal("signed-for-first-build", Stored("AppSignature"));

        // New content gives a new id, and the stored signature goes back to the placeholder.
        string changed = WriteAssembly(player, "second build");
        SignatureAuthManager.getInstance().setAppIdAndSignature();
        Assert.Equal(EngineAppId(changed), Stored("AppId"));
        Assert.NotEqual(EngineAppId(assembly), EngineAppId(changed));
        Assert.Equal("_Invalid_Signature_", Stored("AppSignature"));
    }

    [Fact]
    public void AWindowsPlayerStartsTheCamera()
    {
        WriteAssembly(RuntimePlatform.WindowsPlayer, "player build");
        WriteDatabase("targets.db", "card", "card-1");
        Scenes.BuildARRig("targets.db");
        Host.RunFrame();
        int[] previewSize = new int[2];
        Native.getCameraPreviewSize(previewSize);
        // The preview size equals the 64 x 48 screen set up for every test.
        Assert.Equal(new[] { 64, 48 }, previewSize);
        Assert.True(File.Exists(Path.Combine(folder, "ApplicationSignature.xml")));
    }
}
