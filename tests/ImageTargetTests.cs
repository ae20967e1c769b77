/*
 * Checks how an image-target behaviour is set up from target databases: the loader's list of
 * databases to activate, the database files found under StreamingAssets, the targets read from a
 * chosen file, and the preview plane built from a target's JPEG. Each test writes its own database
 * files with WriteDatabase. It then drives the behaviour by group and trackable index: the chosen
 * database decides the target list, and the chosen target decides the id, name, scale, mesh and
 * material.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TelsaVik;
using UnityEngine;
using Xunit;

/// <summary>
/// Setting up an image target: the databases to activate, the database files, their targets
/// (ArdbParser, JSONNode) and the target's preview plane (JpegUtils).
/// </summary>
public class ImageTargetTests : SceneTest
{
    /// <summary>
    /// A JFIF header, then a frame header of 400 x 300 pixels.
    /// </summary>
    private static readonly byte[] jfif400x300 = {
        0xFF, 0xD8, 0xFF, 0xE0, 0x00, 0x10, (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0,
        0xFF, 0xC0, 0x00, 0x11, 0x08, 0x01, 0x2C, 0x01, 0x90, 0x03, 1, 0x22, 0, 2, 0x11, 1, 3, 0x11, 1, 0xFF, 0xD9
    };

    private readonly ImageTrackableBehaviour target;

    public ImageTargetTests()
    {
        // Assigned in the constructor body, which runs after SceneTest's constructor has reset the
        // host, so the object belongs to this test's fresh scene.
        target = new GameObject("ImageTarget").AddComponent<ImageTrackableBehaviour>();
    }

    [Fact]
    public void ActivateDatabaseAddsEachNameOnce()
    {
        IDatabaseLoader loader = new GameObject("ARCamera").AddComponent<IDatabaseLoader>();
        // Names repeated within one call or across calls are kept once, in the order first seen:
        // a, b, a and then b, c give a, b, c.
        loader.ActivateDatabase(new List<string> { "a.db", "b.db", "a.db" });
        loader.ActivateDatabase(new List<string> { "b.db", "c.db" });
        Assert.Equal(new[] { "a.db", "b.db", "c.db" }, loader.DatabaseToActivate);
    }

    [Fact]
    public void ADatabaseGivesItsTargetsAndTheirPreview()
    {
        WriteDatabase("cards.db", "ace", "id-ace", "king", "id-king");
        WriteDatabase("other.db", "queen", "id-queen");
        // A file that is not a .db is not listed, so only two database names follow the first
        // entry.
        File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "TelsaVik", "notes.txt"), "not a database");
        // The preview is found by the database name without its extension and the target name, so
        // only king gets one.
        string preview = "Assets/Editor/TelsaVik/Textures/cards/resized_king.jpg";
        Directory.CreateDirectory(Path.GetDirectoryName(preview));
        File.WriteAllBytes(preview, jfif400x300);
        target.gameObject.AddComponent<MeshRenderer>();

        target.UpdateDatabaseInfo();
        Assert.Equal("--- None ---", target.DBNameList[0]);
        // The file order is not fixed, so the names are sorted before comparing, and the index is
        // looked up below.
        Assert.Equal(new[] { "cards.db", "other.db" }, target.DBNameList.Skip(1).OrderBy(n => n));

        target.SetGroupIndex(Array.IndexOf(target.DBNameList, "cards.db"));
        Assert.Equal(new[] { "ace", "king" }, target.TrackableList);
        Assert.Equal("id-ace", target.TrackableId);
        // Choosing a database selects its first target, and ace has no preview file, so no
        // material is set.
        Assert.Null(target.GetComponent<MeshRenderer>().sharedMaterial);

        target.SetTrackableIndex(1);
        Assert.Equal("id-king", target.TrackableId);
        Assert.Equal("king", target.TrackableName);
        // The expected scale matches the preview's 400-pixel width, and 0.375 is half of 300 /
        // 400.
        AssertNear(new Vector3(400, 400, 400), target.transform.localScale);
        Assert.Equal(0.375f, target.GetComponent<MeshFilter>().sharedMesh.vertices[1].z, 5);
        Assert.NotNull(target.GetComponent<MeshRenderer>().sharedMaterial.mainTexture);

        // Index 0 is the none entry, and choosing it clears the target list.
        target.SetGroupIndex(0);
        Assert.Equal("--- None ---", target.DBName);
        Assert.Empty(target.TrackableList);
    }

    [Fact]
    public void OnlyAJfifFileHasASize()
    {
        Assert.Equal("width:400, height:300", JpegUtils.GetJpegDimensions(jfif400x300).ToString());
        byte[] exif = (byte[])jfif400x300.Clone();
        // With its fourth byte changed, the header is no longer JFIF and no size is returned.
        exif[3] = 0xE1;
        Assert.Null(JpegUtils.GetJpegDimensions(exif));
    }

    [Fact]
    public void ADatabaseCutShortStillGivesItsFirstTarget()
    {
        byte[] whole = WriteDatabase("cut.db", "ace", "id-ace", "king", "id-king");
        // Each record ends with 0xC0, and no other byte of these records has that value, so this
        // is where the second record starts.
        int secondRecord = Array.IndexOf(whole, (byte)0xC0) + 1;
        // Keeps the second record's first five bytes: its two lead bytes, the name length and "ki"
        // of "king.json".
        File.WriteAllBytes(Path.Combine(Application.streamingAssetsPath, "TelsaVik", "cut.db"), whole.Take(secondRecord + 5).ToArray());

        target.UpdateDatabaseInfo();
        // Index 1 is the cut file, the only database in this test's folder.
        target.SetGroupIndex(1);
        Assert.Equal(new[] { "ace" }, target.TrackableList);
        Assert.Equal("id-ace", target.TrackableId);
    }
}
