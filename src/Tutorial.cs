/*
 * Switches the description label between the attack and blink texts set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
    public Text description;
    public string attackText;
    public string blinkText;

    public void SetAttackText()
    {
        description.text = attackText;
    }

    public void SetBlinkText()
    {
        description.text = blinkText;
    }
}
