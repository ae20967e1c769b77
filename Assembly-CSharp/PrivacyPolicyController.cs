/*
 * Makes the assigned button open a fixed web page in the system browser when clicked.
 */
using UnityEngine;
using UnityEngine.UI;


public class PrivacyPolicyController : MonoBehaviour
{
    public Button privacyButton;

    void Start()
    {
        privacyButton.onClick.AddListener(() => { Application.OpenURL("http://www.vendor.example/eula/"); });
    }

    void Update()
    {
        
    }
}
