// Stand-in for the colour-picker UI control (not its code): setting CurrentColor stores the colour
// and raises onValueChanged with it, as a pick on the control does.
using UnityEngine;
using UnityEngine.Events;

public class ColorPicker : MonoBehaviour
{
    public UnityEvent<Color> onValueChanged = new UnityEvent<Color>();
    Color color;

    public Color CurrentColor
    {
        get => color;
        set
        {
            color = value;
            onValueChanged.Invoke(value);
        }
    }
}
