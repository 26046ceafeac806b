/*
 * Links a color picker to a set of renderers. Each picker change recolors the matching materials,
 * then publishes the color and a changed flag through static fields that Temporary_Change_Color
 * reads. OnEnable and OnDisable show or hide the toggle button and always close the picker panel,
 * while activeObject opens or closes that panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorPickerTester : MonoBehaviour
{
    public Renderer[] renderer_;
	public ColorPicker picker;
	public GameObject Color_Picker_Button;

    public static Color Current_Color;

	public string Extra_Mat_Name;

	void Start()
	{
        if (renderer_ != null)
        {
			// Each tester with renderers clears the shared flag when it starts, so earlier picks
			// are no longer reapplied elsewhere.
			is_Color_Changed = false;
            picker.onValueChanged.AddListener(color =>
            {
                foreach (Renderer r in renderer_)
				{
                    // A set name limits the change to materials of that name. Runtime instances carry
                    // an " (Instance)" suffix, which the match leaves out.
                    if (Extra_Mat_Name != string.Empty)
					{
						foreach (Material s in r.materials)
						{
							if (s.name.Replace(" (Instance)", "").Equals(Extra_Mat_Name))
							{
                                s.color = color;
							}
						}
					}
                    else
					{
                        r.material.color = color;
					}
				}
				Current_Color = picker.CurrentColor;
				Debug.Log("--" + Extra_Mat_Name);
				is_Color_Changed = true;
			});
		}
	}

    void OnEnable()
	{
        if(picker)
		{
            // The button appears but the panel stays closed until activeObject toggles it.
            Color_Picker_Button.SetActive(true);
            picker.gameObject.SetActive(false);
            Debug.Log("yes");
		}
	}

    void OnDisable()
    {
		
		if (picker)
		{
            picker.gameObject.SetActive(false);
			Color_Picker_Button.SetActive(false);
			Debug.Log("no");
		}
	}

    public void activeObject()
    {
        // Does nothing while this object is inactive in the hierarchy.
        if (gameObject.activeInHierarchy)
        {
            if (picker.gameObject.activeInHierarchy)
            {
                picker.gameObject.SetActive(false);
            }
            else
            {
                picker.gameObject.SetActive(true);
            }
        }
    }

    public static bool is_Color_Changed = false;
    
}
