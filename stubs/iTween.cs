// Stand-in for iTween, the tween library (not its code). A camera fade is drawing, so this only
// keeps the fade that was asked for and logs it.
using UnityEngine;

public static class iTween
{
    /// <summary>The last camera fade asked for, such as "from 1 in 1 s".</summary>
    public static string cameraFade;

    public static void CameraFadeAdd() => Fade("added");

    public static void CameraFadeTo(float amount, float time) => Fade("to " + amount + " in " + time + " s");

    public static void CameraFadeFrom(float amount, float time) => Fade("from " + amount + " in " + time + " s");

    static void Fade(string fade)
    {
        cameraFade = fade;
        Debug.Log("Camera fade " + fade);
    }
}
