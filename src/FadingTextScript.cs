/*
 * Shows a controls hint on the Text component this script sits on, then fades it in, holds it and
 * fades it out. Start fills in the text and calls Fade, which runs FadeRoutine as a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadingTextScript : MonoBehaviour
{
    public float fadeOutTime;
    public float textScreenTime;
    public Text text;
    void Start()
    {
        text = GetComponent<Text>();
        Debug.Log(text.text);

        setText("Use Right Click to shoot and Left Click to place boxs to block enemies and Left Click again to slam the box down");
        Fade();
    }
    public void Fade()
    {
        StartCoroutine(FadeRoutine());
    }

    public void setText(string input_text)
    {
        text.text = input_text;
    }

    IEnumerator FadeRoutine()
    {
        Color originalColor = text.color;
        // Fades in over fadeOutTime seconds. For example, with fadeOutTime 2, at t = 1 the colour
        // is halfway between clear and the original colour.
        for (float t = 0.01f; t < fadeOutTime; t += Time.deltaTime)
        {
            text.color = Color.Lerp(Color.clear, originalColor, Mathf.Min(1, t / fadeOutTime));
            yield return null;
        }
        yield return new WaitForSeconds(textScreenTime);
        for (float t = 0.01f; t < fadeOutTime; t += Time.deltaTime)
        {
            text.color = Color.Lerp(originalColor, Color.clear, Mathf.Min(1, t / fadeOutTime));
            yield return null;
        }
    }
}
