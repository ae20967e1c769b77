/*
 * Base for an image target in the scene, with its database and target chosen by index.
 * UpdateDatabaseInfo lists the .db files, and SetGroupIndex reads the chosen database's packed
 * JSON entries into parallel name and id lists. SetTrackableIndex picks one entry and shows its
 * preview texture on a flat plane. At run time RuntimeInit clears that preview mesh, IARManager
 * keys the target by TrackableId, and the handler set through RegisterTrackableEventHandler
 * receives the tracking callbacks.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

namespace TelsaVik {
    public abstract class IImageTrackableBehaviour : MonoBehaviour {
        [SerializeField]
        private int dbIndex;
        [SerializeField]
        private string trackableId;
        [SerializeField]
        private string trackableName;
        [SerializeField]
        private string dbName = TelsaVikUtils.GlobalVars.DefaultNoneMessage;
        [SerializeField]
        private int trackableIndex;
        /// <summary>
        /// trackableNameList and trackableIdList are parallel: entry i of each comes from the same
        /// JSON entry, and trackableIndex selects from both.
        /// </summary>
        [SerializeField]
        private List<string> trackableNameList = new List<string>();
        [SerializeField]
        private List<string> trackableIdList = new List<string>();
        /// <summary>
        /// Not serialized, so it stays empty until UpdateDatabaseInfo runs.
        /// </summary>
        private List<string> dbNameList = new List<string>();

        /// <summary>
        /// Set by RegisterTrackableEventHandler; it is null until a handler registers.
        /// </summary>
        private ITrackableEventHandler eventHandler;

        public int DBIndex { 
            get{ return dbIndex;}

            set{ dbIndex = value;}
        }

        public int TrackableIndex{
            get{ return trackableIndex;}
        }

        public string TrackableId {
            get {
                return trackableId;
            }
        }

        public string TrackableName {
            get {
                return trackableName;
            }
        }

        public string DBName {
            get {return dbName;}
        }

        /// <summary>
        /// Both properties return new arrays, so callers cannot change the lists through them.
        /// </summary>
        public string[] DBNameList {
            get {return dbNameList.ToArray();}
        }

        public string[] TrackableList {
            get {return trackableNameList.ToArray();}
        }

        /// <summary>
        /// If the object has a MeshFilter, clears the triangles, vertices and UVs of its mesh.
        /// Reading meshFilter.mesh gives the filter its own mesh copy first, so a mesh shared with
        /// other objects is left intact.
        /// </summary>
        public void RuntimeInit() {
            MeshFilter meshFilter = this.gameObject.GetComponent<MeshFilter>();
            if (null != meshFilter) {
                meshFilter.mesh.triangles = null;
                meshFilter.mesh.vertices = null;
                meshFilter.mesh.uv = null;
            }
        }

        public void UpdateDatabaseInfo() {
            // Index 0 is always the DefaultNoneMessage entry, so database files start at index 1;
            // for example, a.db and b.db give that entry, then a.db, then b.db.
            dbNameList.Clear();
            dbNameList.Add(TelsaVikUtils.GlobalVars.DefaultNoneMessage);
            List<string> dbList = TelsaVikUtils.GetDBFileList();

            foreach(string each in dbList) {
                // Only files whose extension is exactly ".db" are kept, because Equals is
                // case-sensitive; the name is cut after the last '/' or '\'.
                if (Path.GetExtension(each).Equals(".db")) {
                    int startIndex = each.LastIndexOfAny(new char[] { '/', '\\' }) + 1;
                    string fileName = each.Substring(startIndex);
                    dbNameList.Add(fileName);
                }
            }
        }

        /// <summary>
        /// The index must be valid for dbNameList. The current trackableIndex must also be valid in
        /// the new database's list, since it is reapplied; with no targets (as for None) it is not.
        /// </summary>
        public void SetGroupIndex(int index) {
            this.dbIndex = index;
            this.dbName = dbNameList[dbIndex];
            GetTrackableList();
            if (trackableNameList.Count > 0) {
                SetTrackableIndex(trackableIndex);
            }
        }

        public void SetTrackableIndex(int index) {
            this.trackableIndex = index;
            this.trackableId = trackableIdList[trackableIndex];
            this.trackableName = trackableNameList[trackableIndex];
            // dbName must contain a dot. For example, "cards.db" gives
            // Assets/Editor/TelsaVik/Textures/cards/resized_<name>.jpg.
            string strippedDBName = dbName.Substring(0, dbName.LastIndexOf ('.'));
            string filePath =  TelsaVikUtils.GlobalVars.TargetTexturePath + "/" + strippedDBName + "/resized_" + trackableNameList[trackableIndex] + ".jpg";
            SetTargetTexture(filePath);
        }

        /// <summary>
        /// Opens the chosen database under StreamingAssets. For each .json entry that ArdbParser
        /// lists, it reads FileLen bytes at SeekPos, parses them as UTF-8 JSON and appends
        /// TrackableName and TrackableId. If the file is missing, both lists stay empty.
        /// </summary>
        private void GetTrackableList() {
            trackableIdList.Clear();
            trackableNameList.Clear();

            String filePath = Application.streamingAssetsPath + "/" + TelsaVikUtils.GlobalVars.ArdbDirectoryName + "/" + dbName;

            if (File.Exists(filePath)) {
                List<FileObj> fileNames = new List<FileObj>();
                ArdbParser.ParseArdbfile(filePath, fileNames);

                using (FileStream fileStream = File.OpenRead(filePath)) {
                    foreach (FileObj file in fileNames) {
                        if (!Path.GetExtension(file.FileName).Equals(".json")) {
                            continue;
                        }

                        byte[] buf = new byte[file.FileLen];
                        fileStream.Seek (file.SeekPos, SeekOrigin.Begin);
                        fileStream.Read(buf, 0, file.FileLen);
                        JSONNode index = JSONNode.Parse(System.Text.Encoding.UTF8.GetString(buf));
                        trackableNameList.Add(index["TrackableName"]);
                        trackableIdList.Add(index["TrackableId"]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when name matches dbName exactly, including case.
        /// </summary>
        private bool CheckGroupNameIsValid(String name) {
            if (false == String.Equals(dbName, name)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a plane in the XZ plane that is 1 unit wide and height/width deep; for example, a
        /// 400x300 image gives corners at x ±0.5 and z ±0.375.
        /// </summary>
        private void SetTargetPlane(float width, float height, Texture2D texture) {
            // Update mesh background
			if(null == this.gameObject.GetComponent<MeshRenderer> ().sharedMaterial) {
				this.gameObject.GetComponent<MeshRenderer> ().sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
			}

            MeshFilter meshFilter = this.gameObject.GetComponent<MeshFilter>();
            if (null == meshFilter) {
                meshFilter = this.gameObject.AddComponent<MeshFilter>();
            }

            MeshRenderer meshRenderer = this.gameObject.GetComponent<MeshRenderer>();
            meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            meshRenderer.receiveShadows = false;

            // The mesh is built once; later calls replace only its vertices below, so a new aspect
            // ratio reuses the same triangles and UVs.
            if (null == meshFilter.sharedMesh) {
                meshFilter.sharedMesh = new Mesh();
                meshFilter.sharedMesh.name = "ImagePlane";

                meshFilter.sharedMesh.vertices = new Vector3[] {
                    new Vector3(-1.0f, 0, -height/width) * .5f,
			        new Vector3(-1.0f, 0,  height/width) * .5f,
			        new Vector3( 1.0f, 0, -height/width) * .5f,
                    new Vector3( 1.0f, 0,  height/width) * .5f
                };

                meshFilter.sharedMesh.triangles = new int[] { 0, 1, 2, 2, 1, 3 };

                meshFilter.sharedMesh.uv = new Vector2[] {
		            new Vector2(0.0f, 0.0f),
		            new Vector2(0.0f, 1.0f),
		            new Vector2(1.0f, 0.0f),
		            new Vector2(1.0f, 1.0f)
                };

                meshFilter.sharedMesh.RecalculateNormals();
                meshFilter.sharedMesh.RecalculateBounds();
            }

            meshFilter.sharedMesh.vertices = new Vector3[] {
				new Vector3(-1.0f, 0, -height/width) * .5f,
				new Vector3(-1.0f, 0,  height/width) * .5f,
				new Vector3( 1.0f, 0, -height/width) * .5f,
				new Vector3( 1.0f, 0,  height/width) * .5f
			};

			// Setting the texture on the shared material changes it for every renderer that shares
			// that material.
			this.gameObject.GetComponent<MeshRenderer> ().sharedMaterial.SetTexture("_MainTex", texture);
        }

        /// <summary>
        /// Does nothing if the file is missing. The JPEG header supplies the size, LoadImage fills
        /// the texture, and the object is scaled uniformly by the width, so a 400x300 image ends up
        /// 400 by 300 units.
        /// </summary>
        private void SetTargetTexture(String textureName) {
            if (File.Exists(textureName)) {
                Dimensions dimensions = JpegUtils.GetJpegDimensions (textureName);
                Texture2D tex = new Texture2D (dimensions.Width, dimensions.Height);
                if (tex) {
                    tex.LoadImage (File.ReadAllBytes (textureName));
                    tex.Apply ();
                    SetTargetPlane (dimensions.Width, dimensions.Height, tex);
                    gameObject.transform.localScale = new Vector3 (dimensions.Width, dimensions.Width, dimensions.Width);
                }
            }
        }

        public void RegisterTrackableEventHandler(ITrackableEventHandler eventHandler) {
            this.eventHandler = eventHandler;
        }

        public ITrackableEventHandler getTrackableEventHandler() {
            return eventHandler;
        }
    }
}
