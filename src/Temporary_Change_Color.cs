/*
 * When it starts, applies the last color published by ColorPickerTester to these renderers, using
 * the same material-name filter, but only after a pick has set the shared flag.
 */
using UnityEngine;

public class Temporary_Change_Color : MonoBehaviour
{
    public Renderer[] renderer_;

	public string Extra_Mat_Name;

	void Start()
	{
        if (renderer_ != null && ColorPickerTester.is_Color_Changed)
		{
            foreach (Renderer r in renderer_)
			{
                if (Extra_Mat_Name != string.Empty)
				{
					foreach (Material s in r.materials)
					{
						if (s.name.Replace(" (Instance)", "").Equals(Extra_Mat_Name))
                        {
                            s.color = ColorPickerTester.Current_Color;
                        }
					}
				}
				else
				{
					r.material.color = ColorPickerTester.Current_Color;
				}
			}
		}
	}

}
