/*
 * Derives an application id from the compiled script assembly, stores it with a signature in an
 * XML file in the working directory, and passes that signature to the native engine.
 * setAppIdAndSignature runs the steps in a fixed order. It computes the id, creates the file with
 * a placeholder signature if the file is absent, and replaces both fields when the stored id
 * differs. It then reloads the file and forwards any non-empty signature. A rebuilt assembly that
 * yields a different id therefore resets the signature to the placeholder.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;

namespace TelsaVik
{
    public class SignatureAuthManager
    {
        private const int SIGNATURE_MAX_LEN = 128;

        private const string APP_SIGNATURE_FILE_NAME = "ApplicationSignature.xml";

        private string applicationId;

        private static SignatureAuthManager instance;

        /// <summary>
        /// The instance is created on the first call and reused after, so the computed
        /// applicationId lives in this one object.
        /// </summary>
        public static SignatureAuthManager getInstance() 
        {
            if (instance == null)
            {
                instance = new SignatureAuthManager();
            }
            return instance;
        }

        /// <summary>
        /// The order matters: creating the file needs applicationId already computed, and both
        /// later steps load a file that must already exist.
        /// </summary>
        public void setAppIdAndSignature()
        {
            makeAppIdFromAssemblyDll();
            createSignatureFileIfNeeded();
            resetAppIdAndSignature ();
            setSignatureFromFile();
        }

        /// <summary>
        /// Only the Windows and macOS players, the platforms that call it, get a path: a Windows
        /// player's data folder holds Managed/, a macOS player's Contents folder holds
        /// Resources/Data/Managed/. On any other platform the path stays null and ReadAllBytes throws.
        /// </summary>
        private void makeAppIdFromAssemblyDll()
        {
            string assemblyDllPath = null;
            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                assemblyDllPath = Application.dataPath + "/Managed/Assembly-CSharp.dll";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                assemblyDllPath = Application.dataPath + "/Resources/Data/Managed/Assembly-CSharp.dll";
            }

            byte[] assemblyCSharpDllByteArray = File.ReadAllBytes (assemblyDllPath);
            // Marshal.SizeOf of a byte is 1, so size equals the array length.
            int size = Marshal.SizeOf (assemblyCSharpDllByteArray[0]) * assemblyCSharpDllByteArray.Length;
            // The native call takes a raw pointer, so the assembly bytes are copied into unmanaged
            // memory. That memory is released at the end of the method.
            IntPtr pnt = Marshal.AllocHGlobal (size);
            Marshal.Copy (assemblyCSharpDllByteArray, 0, pnt, assemblyCSharpDllByteArray .Length);

            // The engine writes the id into these 128 bytes and its length into appIdLength[0].
            // Only that prefix is kept, and Array.Copy throws if the reported length exceeds 128.
            byte[] newAppId = Enumerable.Repeat ((byte)0, SIGNATURE_MAX_LEN).ToArray ();
            int[] appIdLength = new int[1];

            Shared.NativeMethod.createCurrentAppId (pnt, assemblyCSharpDllByteArray.Length, newAppId, appIdLength);

            byte[] appIdBytes = new byte[appIdLength [0]];
            Array.Copy (newAppId, appIdBytes, appIdLength [0]);
            applicationId = System.Text.Encoding.Default.GetString (appIdBytes);

            Marshal.FreeHGlobal (pnt);
        }

        private void createSignatureFileIfNeeded()
        {
            // The file lives in the process working directory, not under Application.dataPath.
            if (File.Exists(Directory.GetCurrentDirectory() + "/" + APP_SIGNATURE_FILE_NAME)) {
                return;
            }

            XmlDocument xmlDocument = new XmlDocument ();
            XmlNode declareNode =  xmlDocument.CreateXmlDeclaration ("1.0", "UTF-8", null);
            xmlDocument.AppendChild (declareNode);

            XmlNode rootNode = xmlDocument.CreateElement ("TelsaVikSDK");
            xmlDocument.AppendChild (rootNode);

            XmlNode appIdNode = xmlDocument.CreateElement ("AppId");
            appIdNode.InnerText = applicationId;
            rootNode.AppendChild (appIdNode);

            XmlNode appSignatureNode = xmlDocument.CreateElement ("AppSignature");
            // The placeholder is non-empty, so setSignatureFromFile still forwards it to the
            // engine.
            appSignatureNode.InnerText = "_Invalid_Signature_";
            rootNode.AppendChild (appSignatureNode);

            xmlDocument.Save (Directory.GetCurrentDirectory() + "/" + APP_SIGNATURE_FILE_NAME);
        }

        private void resetAppIdAndSignature()
        {
            XmlDocument xmlDocument = new XmlDocument ();
            // With no resolver, external resources referenced by the document are not fetched
            // while loading.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load (Directory.GetCurrentDirectory() + "/" + APP_SIGNATURE_FILE_NAME);
            XmlElement rootNode =  xmlDocument.DocumentElement;

            // If either element is missing, SelectSingleNode returns null and the InnerText read
            // below throws.
            XmlNode appIdNode = rootNode.SelectSingleNode ("AppId");
            XmlNode appSignatureNode = rootNode.SelectSingleNode ("AppSignature");
            string oldAppId = appIdNode.InnerText;

            // The file is rewritten only when the ids differ, and the signature is reset at the
            // same time.
            if (string.Compare (oldAppId, applicationId) != 0) {
                appIdNode.InnerText = applicationId;
                appSignatureNode.InnerText = "_Invalid_Signature_";

                xmlDocument.Save (Directory.GetCurrentDirectory() + "/" + APP_SIGNATURE_FILE_NAME);
            }
        }

        private void setSignatureFromFile()
        {
            XmlDocument xmlDocument = new XmlDocument ();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load (Directory.GetCurrentDirectory() + "/" + APP_SIGNATURE_FILE_NAME);
            XmlElement rootNode =  xmlDocument.DocumentElement;

            XmlNode appIdNode = rootNode.SelectSingleNode ("AppId");
            XmlNode appSignatureNode = rootNode.SelectSingleNode ("AppSignature");

            string appSignatureText = appSignatureNode.InnerText;
            // An empty AppSignature element gives an empty InnerText, so the engine is not called.
            if(appSignatureText != null && appSignatureText.Length > 0){
                Shared.NativeMethod.setRegisteredAppSignture(appSignatureText);
            }
        }
    }
}
