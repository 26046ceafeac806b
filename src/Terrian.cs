/*
 * Restyles the scene's terrain and weather from saved player preferences and from calls made at
 * run time. Start caches the renderers of the rock group and of the new environment's four
 * children, and remembers each rock's starting material. It then replays the saved "Ground" and
 * "Weather" values through changeGround and changesky, and locks settings items not marked as
 * unlocked. changeGround picks one of two restyling paths by the saved "GroundMode": changeGround1
 * swaps materials on the ground and rock meshes, and changeGround2 swaps them on the new
 * environment. Most ground swaps find their slot by text in the slot's current material name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Terrian : MonoBehaviour {
	/// <summary>
	/// changeGround2 shows index 0 and hides index 1; changeGround1 does not touch these objects.
	/// </summary>
	public GameObject[] groundMountain;
	/// <summary>
	/// Ground renderers used by changeGround1; their slots are matched by names containing
	/// dirt_diff, rocks_diff, moss_diff or tread_diff.
	/// </summary>
	public MeshRenderer[] ground;
	public GameObject All_rocks;
	/// <summary>
	/// Although public, both rock arrays are rebuilt in Start from the children of All_rocks. This
	/// one holds each rock's material at that moment, at the same index as All_rocks_meshes, so
	/// types 1 and 3 of changeGround1 can undo the snow that type 2 applies.
	/// </summary>
	public Material[] All_rocks_original_mats;
	public MeshRenderer[] All_rocks_meshes;
	public Material[] grass;
	public Material[] snow;
	public Material[] desert;
	public Material[] skybox;
	public GameObject[] rain;
	public GameObject[] snowfall;
	public GameObject sun;
	/// <summary>
	/// changeGround shows indices 0, 1, 5 and 6, and Start checks every entry for a lock, so the
	/// array needs at least seven entries when GroundMode is 2.
	/// </summary>
	public GameObject[] settingBar;
	/// <summary>
	/// Its children are read by position: 0 holds tree objects, 1 cliffs, 2 roads and 3 the ground
	/// renderer.
	/// </summary>
	public GameObject newEnviroment;
	MeshRenderer[] newEnviroment_tree_meshes;
	MeshRenderer[] newEnviroment_cliff_meshes;
	MeshRenderer[] newEnviroment_road_meshes;
	MeshRenderer newEnviroment_ground_mesh;
	/// <summary>
	/// Season sets for changeGround2, each read at indices 0 to 7.
	/// </summary>
	public Material[] autumn;
	public Material[] winter;
	public Material[] summer;
    // Use this for initialization
    void Start () {

		// Both rock arrays get one entry per direct child of All_rocks, in child order, so index i
		// in each refers to the same rock.
		All_rocks_meshes = new MeshRenderer[All_rocks.transform.childCount];
		All_rocks_original_mats = new Material[All_rocks.transform.childCount];
		for (int i = 0; i < All_rocks_meshes.Length; i++) {
			All_rocks_meshes [i] = All_rocks.transform.GetChild (i).gameObject.GetComponent<MeshRenderer> ();
			All_rocks_original_mats[i] = All_rocks.transform.GetChild (i).gameObject.GetComponent<MeshRenderer> ().material;
		}// for

		// The three arrays are sized by the child counts of the first three children of
		// newEnviroment, so that child order must stay trees, cliffs, roads, ground.
		newEnviroment_tree_meshes = new MeshRenderer[newEnviroment.transform.GetChild(0).transform.childCount];
		newEnviroment_cliff_meshes = new MeshRenderer[newEnviroment.transform.GetChild(1).transform.childCount];
		newEnviroment_road_meshes = new MeshRenderer[newEnviroment.transform.GetChild(2).transform.childCount];
		newEnviroment_ground_mesh = newEnviroment.transform.GetChild(3).gameObject.GetComponent<MeshRenderer>();
		for (int i = 0; i < newEnviroment_tree_meshes.Length; i++) {
			newEnviroment_tree_meshes [i] = newEnviroment.transform.GetChild(0).transform.GetChild(i).gameObject.GetComponent<MeshRenderer> ();
		}// for
		for (int i = 0; i < newEnviroment_cliff_meshes.Length; i++) {
			newEnviroment_cliff_meshes [i] = newEnviroment.transform.GetChild(1).transform.GetChild(i).gameObject.GetComponent<MeshRenderer> ();
		}// for
		for (int i = 0; i < newEnviroment_road_meshes.Length; i++) {
			newEnviroment_road_meshes [i] = newEnviroment.transform.GetChild(2).transform.GetChild(i).gameObject.GetComponent<MeshRenderer> ();
		}

        // These calls need the renderer caches above to be filled first. PlayerPrefs.GetInt
        // returns 0 for a missing key, and 0 matches no case in changeGround1 or changesky, so a
        // first run keeps the scene's own materials and weather while saving 0; changeGround2
        // still toggles the mountain objects.
        changeGround(PlayerPrefs.GetInt("Ground"));
		changesky(PlayerPrefs.GetInt("Weather"));

		foreach (GameObject item in settingBar) {
			// An item counts as unlocked only when its saved "<name>_Item_Status" is exactly 1;
			// otherwise it stops taking raycasts, its Button is disabled and its first child is
			// switched on.
			if(PlayerPrefs.GetInt(item.name + "_Item_Status") != 1)
			{
				item.GetComponent<Image>().raycastTarget = false;
				item.GetComponent<Button>().interactable = false;
				item.transform.GetChild(0).gameObject.SetActive(true);
			}
		}

	}

	public void changeGround(int type){
		// Any GroundMode other than 1 or 2, including the 0 returned when it is unset, makes this
		// call do nothing, not even save "Ground".
		if (PlayerPrefs.GetInt ("GroundMode") == 2) {
			// Mode 2 reveals settings items 5 and 6 and mode 1 reveals items 0 and 1; neither path
			// hides the other pair.
			settingBar [5].SetActive (true);
			settingBar [6].SetActive (true);
			changeGround2 (type);
		} else if (PlayerPrefs.GetInt ("GroundMode") == 1) {
			settingBar [0].SetActive (true);
			settingBar [1].SetActive (true);
			changeGround1 (type);
		}
	}
	/// <summary>
	/// Restyles the new environment by season: 1 is autumn, 2 is winter and 3 is summer. Each
	/// season array needs eight entries: 0 ground, 1 to 4 trees, 5 cliffs, 6 road and 7 block. Any
	/// other type changes only which mountain object is visible. Every type is saved as "Ground".
	/// </summary>
	public void changeGround2(int type)
	{
        // Runs for every type before the season check, so even an unknown type changes which
        // mountain is visible.
        groundMountain[0].SetActive(true);
		groundMountain[1].SetActive(false);

        if (type == 1)
        {
            newEnviroment_ground_mesh.material = autumn[0];
            for (int i = 0; i < newEnviroment_tree_meshes.Length; i++)
            {
                // Each slot is handled on its own: the whole materials array is read, slot j is
                // replaced if its name holds a tree token, and the array is written back. The
                // checks run Tree_01 to Tree_04 and the first match wins. Because later reads see
                // the replaced material, a season material must keep its Tree_0N text for the next
                // season switch to find that slot again.
                for (int j = 0; j < newEnviroment_tree_meshes[i].materials.Length; j++)
                {
                    Material[] mats;
                    mats = newEnviroment_tree_meshes[i].materials;
                    if (newEnviroment_tree_meshes[i].materials[j].name.Contains("Tree_01"))
                    {
                        mats[j] = autumn[1];
                    }
                    else if (newEnviroment_tree_meshes[i].materials[j].name.Contains("Tree_02"))
                    {
                        mats[j] = autumn[2];
                    }
                    else if (newEnviroment_tree_meshes[i].materials[j].name.Contains("Tree_03"))
                    {
                        mats[j] = autumn[3];
                    }
                    else if (newEnviroment_tree_meshes[i].materials[j].name.Contains("Tree_04"))
                    {
                        mats[j] = autumn[4];
                    }
                    // Writing back inside the inner loop applies each slot's change before the
                    // next slot is read.
                    newEnviroment_tree_meshes[i].materials = mats;
                }
            }
            for (int i = 0; i < newEnviroment_cliff_meshes.Length; i++)
            {
                // Setting material replaces only the first material of each cliff renderer, with
                // no name check.
                newEnviroment_cliff_meshes[i].material = autumn[5];
            }
            for (int i = 0; i < newEnviroment_road_meshes.Length; i++)
            {
                for (int j = 0; j < newEnviroment_road_meshes[i].materials.Length; j++)
                {
                    Material[] mats;
                    mats = newEnviroment_road_meshes[i].materials;
                    // "Road" is tested before "Block", so a slot whose name holds both gets index
                    // 6; slots with neither keep their material. The same name-keeping rule as for
                    // trees applies here.
                    if (newEnviroment_road_meshes[i].materials[j].name.Contains("Road"))
                    {
                        mats[j] = autumn[6];
                    }
                    else if (newEnviroment_road_meshes[i].materials[j].name.Contains("Block"))
                    {
                        mats[j] = autumn[7];
                    }
                    newEnviroment_road_meshes[i].materials = mats;
                }
            }
        } else if (type == 2)
        {
            newEnviroment_ground_mesh.material = winter[0];
            for (int i = 0; i < newEnviroment_tree_meshes.Length; i++)
            {
                for (int j = 0; j < newEnviroment_tree_meshes[i].materials.Length; j++)
                {
                    Material[] mats;
                    mats = newEnviroment_tree_meshes[i].materials;
                    if (newEnviroment_tree_meshes[i].materials[j].name.Contains("Tree_01"))
                    {
                        mats[j] = winter[1];
                    }
                    else if (newEnviroment_tree_meshes[i].materials[j].name.Contains("Tree_02"))
                    {
                        mats[j] = winter[2];
                    }
                    else if (newEnviroment_tree_meshes[i].materials[j].name.Contains("Tree_03"))
                    {
                        mats[j] = winter[3];
                    }
                    else if (newEnviroment_tree_meshes[i].materials[j].name.Contains("Tree_04"))
                    {
                        mats[j] = winter[4];
                    }
                    newEnviroment_tree_meshes[i].materials = mats;
                }
            }
            for (int i = 0; i < newEnviroment_cliff_meshes.Length; i++)
            {
                newEnviroment_cliff_meshes[i].material = winter[5];
            }
            for (int i = 0; i < newEnviroment_road_meshes.Length; i++)
            {
                for (int j = 0; j < newEnviroment_road_meshes[i].materials.Length; j++)
                {
                    Material[] mats;
                    mats = newEnviroment_road_meshes[i].materials;
                    if (newEnviroment_road_meshes[i].materials[j].name.Contains("Road"))
                    {
                        mats[j] = winter[6];
                    }
                    else if (newEnviroment_road_meshes[i].materials[j].name.Contains("Block"))
                    {
                        mats[j] = winter[7];
                    }
                    newEnviroment_road_meshes[i].materials = mats;
                }
            }
        } else if (type == 3)
        {
            newEnviroment_ground_mesh.material = summer[0];
            for (int i = 0; i < newEnviroment_tree_meshes.Length; i++)
            {
                for (int j = 0; j < newEnviroment_tree_meshes[i].materials.Length; j++)
                {
                    Material[] mats;
                    mats = newEnviroment_tree_meshes[i].materials;
                    if (newEnviroment_tree_meshes[i].materials[j].name.Contains("Tree_01"))
                    {
                        mats[j] = summer[1];
                    }
                    else if (newEnviroment_tree_meshes[i].materials[j].name.Contains("Tree_02"))
                    {
                        mats[j] = summer[2];
                    }
                    else if (newEnviroment_tree_meshes[i].materials[j].name.Contains("Tree_03"))
                    {
                        mats[j] = summer[3];
                    }
                    else if (newEnviroment_tree_meshes[i].materials[j].name.Contains("Tree_04"))
                    {
                        mats[j] = summer[4];
                    }
                    newEnviroment_tree_meshes[i].materials = mats;
                }
            }
            for (int i = 0; i < newEnviroment_cliff_meshes.Length; i++)
            {
                newEnviroment_cliff_meshes[i].material = summer[5];
            }
            for (int i = 0; i < newEnviroment_road_meshes.Length; i++)
            {
                for (int j = 0; j < newEnviroment_road_meshes[i].materials.Length; j++)
                {
                    Material[] mats;
                    mats = newEnviroment_road_meshes[i].materials;
                    if (newEnviroment_road_meshes[i].materials[j].name.Contains("Road"))
                    {
                        mats[j] = summer[6];
                    }
                    else if (newEnviroment_road_meshes[i].materials[j].name.Contains("Block"))
                    {
                        mats[j] = summer[7];
                    }
                    newEnviroment_road_meshes[i].materials = mats;
                }
            }
        }
        // Saved even when the type matched no season.
        PlayerPrefs.SetInt("Ground", type);
    }

    public void changeGround1(int type){
		switch (type) {
		// Type 3 restores the cached rock materials and maps dirt_diff slots to grass[0] and
		// tread_diff slots to desert[3]. It leaves moss_diff and rocks_diff slots as they are, so
		// after type 1 a moss slot keeps desert[2].
		case 3:
			for (int i = 0; i < All_rocks_meshes.Length; i++) {
				All_rocks_meshes [i].material = All_rocks_original_mats [i];
			}
			foreach(MeshRenderer item in ground){
				// The name checks below are separate ifs, not an else chain, and each re-reads
				// materials[i], so a slot just replaced is tested again under its new name.
				// Switching between types only finds a slot again if the material placed there
				// still carries its token, such as dirt_diff.
				for (int i = 0; i < item.materials.Length; i++) {
					Debug.Log (item.materials [i].name);
					if (item.materials [i].name.Contains ("dirt_diff")) {
						Material[] mats;
						mats = item.materials;
						mats[i] = grass [0];
						item.materials = mats;
					}
					if (item.materials [i].name.Contains ("tread_diff")) {
						Material[] mats;
						mats = item.materials;
						mats[i] = desert [3];
						item.materials = mats;
					}
				}
			}
			break;
		case 2:
			// Type 2 gives snow[0] only to rocks active in the hierarchy; inactive rocks keep
			// their current material until type 1 or 3 restores the cache.
			foreach (MeshRenderer item in All_rocks_meshes) {
				if (item.gameObject.activeInHierarchy) {
					item.material = snow [0];
				}
			}
			foreach(MeshRenderer item in ground){
				for (int i = 0; i < item.materials.Length; i++) {
					Debug.Log (item.materials [i].name);
					if (item.materials [i].name.Contains ("dirt_diff")) {
						Material[] mats;
						mats = item.materials;
						mats[i] = snow [0];
						item.materials = mats;
					}
					if (item.materials [i].name.Contains ("moss_diff")) {
						Material[] mats;
						mats = item.materials;
						mats[i] = snow [1];
						item.materials = mats;
					}
					if (item.materials [i].name.Contains ("tread_diff")) {
						Material[] mats;
						mats = item.materials;
						mats[i] = snow [2];
						item.materials = mats;
					}
				}
			}
			break;
		// Type 1 restores the rocks and is the only type that maps all four ground tokens, to
		// desert[0] through desert[3].
		case 1:
			for (int i = 0; i < All_rocks_meshes.Length; i++) {
				All_rocks_meshes [i].material = All_rocks_original_mats [i];
			}
			foreach(MeshRenderer item in ground){
				for (int i = 0; i < item.materials.Length; i++) {
					Debug.Log (item.materials [i].name);
					if (item.materials [i].name.Contains ("dirt_diff")) {
						Material[] mats;
						mats = item.materials;
						mats[i] = desert [0];
						item.materials = mats;
					}
					if (item.materials [i].name.Contains ("rocks_diff")) {
						Material[] mats;
						mats = item.materials;
						mats[i] = desert [1];
						item.materials = mats;
					}
					if (item.materials [i].name.Contains ("moss_diff")) {
						Material[] mats;
						mats = item.materials;
						mats[i] = desert [2];
						item.materials = mats;
					}
					if (item.materials [i].name.Contains ("tread_diff")) {
						Material[] mats;
						mats = item.materials;
						mats[i] = desert [3];
						item.materials = mats;
					}
				}
			}
			break;
		}
		// Saved for every type, including ones that matched no case.
		PlayerPrefs.SetInt ("Ground", type);
	}

	public void changesky(int type)
	{
        // Each case sets the skybox, switches the rain and snowfall objects and retunes the sun
        // light. The skybox array needs four entries, with type 3 using index 3 and type 4 using
        // index 2.
        switch (type)
        {
            case 1:
                RenderSettings.skybox = skybox[0];

                foreach (GameObject each in rain)
                {
                    each.SetActive(false);
                }
                foreach (GameObject each in snowfall)
                {
                    each.SetActive(false);
                }
                // Type 1 is the only case that restores hard shadows, full intensity and a warm
                // near-white tint, and the only one that activates the sun object.
                sun.GetComponent<Light>().shadows = LightShadows.Hard;
                sun.GetComponent<Light>().color = new Color32(255, 244, 214, 255);
                sun.GetComponent<Light>().intensity = 1;

                RenderSettings.fog = false;
                sun.SetActive(true);
                break;
            case 2:
                RenderSettings.skybox = skybox[1];

                foreach (GameObject each in snowfall)
                {
                    each.SetActive(true);
                }
                foreach (GameObject each in rain)
                {
                    each.SetActive(false);
                }
                // Type 2 does not set the light colour, so the sun keeps the tint left by the
                // previous type; it also turns on white exponential fog at density 0.015.
                sun.GetComponent<Light>().shadows = LightShadows.None;
                sun.GetComponent<Light>().intensity = 0.5f;

                RenderSettings.fog = true;
                RenderSettings.fogColor = new Color32(253, 253, 253, 255);
                RenderSettings.fogDensity = 0.015f;
                RenderSettings.fogMode = FogMode.Exponential;
                break;
            case 3:
                // Types 3 and 4 differ only in skybox and in whether rain is on; both dim the sun
                // to 0.5 with a grey-beige tint and turn fog off.
                RenderSettings.skybox = skybox[3];

                foreach (GameObject each in rain)
                {
                    each.SetActive(false);
                }
                foreach (GameObject each in snowfall)
                {
                    each.SetActive(false);
                }
                sun.GetComponent<Light>().shadows = LightShadows.None;
                sun.GetComponent<Light>().color = new Color32(176, 170, 154, 255);
                sun.GetComponent<Light>().intensity = 0.5f;

                RenderSettings.fog = false;
                break;

            case 4:
                RenderSettings.skybox = skybox[2];

                foreach (GameObject each in rain)
                {
                    each.SetActive(true);
                }
                foreach (GameObject each in snowfall)
                {
                    each.SetActive(false);
                }
                sun.GetComponent<Light>().shadows = LightShadows.None;
                sun.GetComponent<Light>().color = new Color32(176, 170, 154, 255);
                sun.GetComponent<Light>().intensity = 0.5f;

                RenderSettings.fog = false;
                break;
         }

		// Unknown types change nothing above but are still saved as "Weather".
		PlayerPrefs.SetInt ("Weather", type);
	}

}
