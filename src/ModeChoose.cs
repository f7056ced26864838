/*
 * Menu button for one LevelType. Awake picks its label and saves the text colour, and Start prints
 * the label. A touch restores the colour of every ModeChoose in the scene with the same type, dims
 * all the others and then calls EventDispatcherMainMenu.OnShow.
 */
using UnityEngine;

public class ModeChoose : MenuButton
{
	public LevelType type;

	private Color orginalColor;
	private string text;

	Color DISACTIVE = new Color(0.5f, 0.5f, 0.5f, 0.85f);

	private void Awake()
	{
		switch (type)
		{
			case LevelType.DriftBurner:
				text = "Drift Burner";
				break;
			case LevelType.DriftParking:
				text = "Drift Parking";
				break;
			case LevelType.Track:
				text = "Drift Track";
				break;
			default:
				text = string.Empty;
				break;
		}

		orginalColor = GetComponent<TextMesh>().color;
	}

	protected void TurnOn()
	{
		GetComponent<TextMesh>().color = orginalColor;
		// Needs a first child with its own TextMesh, which is recoloured together with this one.
		transform.GetChild(0).GetComponent<TextMesh>().color = orginalColor;
	}

	protected void TurnOff()
	{
		GetComponent<TextMesh>().color = DISACTIVE;
		transform.GetChild(0).GetComponent<TextMesh>().color = DISACTIVE;
	}

	// Use this for initialization
	private void Start()
	{
		GetComponent<TextPrint>().SetText(text);
	}

	// Update is called once per frame
	private void Update()
	{
	}

	public override void OnTouch()
	{
		var modes = FindObjectsOfType(typeof(ModeChoose)) as ModeChoose[];

		foreach (var mode in modes)
		{
			if (mode.type != type)
			{
				mode.TurnOff();
			}
			else
			{
				mode.TurnOn();
			}
		}

		var levels = FindObjectsOfType(typeof(ChooseLevel)) as ChooseLevel[];

		EventDispatcherMainMenu.Instance.OnShow(666);
	}
}
