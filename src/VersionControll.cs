using UnityEngine;
using UnityEngine.UI;

public class VersionControll : MonoBehaviour
{
    void Start()
    {
        // Shows the application version, prefixed with V, in this object's Text.
        GetComponent<Text>().text = 'V'+Application.version + "   Evrivo";
    }
}
