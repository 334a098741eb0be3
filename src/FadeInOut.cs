/*
 * Draws a full-screen texture on each GUI pass, with alpha moving by fadeSpeed per second in the
 * direction fadeDir sets and capped at 0.8; enabling restarts it at 0.7.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour {
    public Texture2D fadeOutTexture;
    public float fadeSpeed = 0.001f;
    private int drawDepth = -1;
    private float alpha;
    private int fadeDir = 1;
    void OnGUI() {

        GUI.depth = drawDepth;

        // fadeDir 1 lowers alpha and -1 raises it.
        alpha -= fadeDir * fadeSpeed * Time.deltaTime;
        alpha = Mathf.Clamp01(alpha);       
		if(alpha > 0.8f){
			alpha = 0.8f;
		}
        Color newColor = GUI.color;
        newColor.a = alpha;
        GUI.color = newColor;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);

    }
    public void fadeIn() {
        fadeDir = -1;
    }

    public void fadeOut() {
        fadeDir = 1;
    }

    void OnEnable()
    {

        alpha = .7f;
        fadeOut();
    }

}
