/*
 * Tabbed panel for performance settings: each section button opens its section, hides the others
 * and highlights its own label. Disabling hides every section, and enabling reopens the last
 * section and highlight, so the choice survives hiding the menu. Because of ExecuteInEditMode this
 * also happens in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CustomizePerformaceMenu : MonoBehaviour
{
    public ButtonWithDelegate ChooseSectionButton_Grip;

    public ButtonWithDelegate ChooseSectionButton_Suspension;

    public ButtonWithDelegate ChooseSectionButton_Engine;

    public ButtonWithDelegate ChooseSectionButton_Others;

    public GameObject Section_Grip;

    public GameObject Section_Suspension;

    public GameObject Section_Engine;

    public GameObject Section_Others;

    public GameObject[] allSections;

    private GameObject lastSelected;

    private GameObject lastButton;

    public TextMesh[] textMeshesForButtons;

    private void OnDisable()
    {
        this.Open(null);
    }

    private void OnEnable()
    {
        // On the first enable nothing has been chosen yet, so every section stays closed and every
        // label gray until a tab is touched.
        this.Open(this.lastSelected);
        this.UpdateSelection(this.lastButton);
    }

    private void Open(GameObject include)
    {
        for (int i = 0; i < this.allSections.Length; i++)
        {
            GameObject section = this.allSections[i];
            // Each section is compared with the given object, so passing null closes all of them.
            section.gameObject.SetActive(section == include);
        }
        // A null request leaves the remembered section alone, which lets OnEnable restore it after
        // OnDisable.
        if (include != null)
        {
            this.lastSelected = include;
        }
    }

    private void Start()
    {
        this.ChooseSectionButton_Grip.OnTouchAction += () => {
            this.Open(this.Section_Grip);
            this.UpdateSelection(this.ChooseSectionButton_Grip.gameObject);
        };
        this.ChooseSectionButton_Engine.OnTouchAction += () => {
            this.Open(this.Section_Engine);
            this.UpdateSelection(this.ChooseSectionButton_Engine.gameObject);
        };
        this.ChooseSectionButton_Others.OnTouchAction += () => {
            this.Open(this.Section_Others);
            this.UpdateSelection(this.ChooseSectionButton_Others.gameObject);
        };
        this.ChooseSectionButton_Suspension.OnTouchAction += () => {
            this.Open(this.Section_Suspension);
            this.UpdateSelection(this.ChooseSectionButton_Suspension.gameObject);
        };
    }

    private void Update()
    {
    }

    private void UpdateSelection(GameObject include)
    {
        if (include == null)
        {
            for (int i = 0; i < this.textMeshesForButtons.Length; i++)
            {
                this.textMeshesForButtons[i].color = Color.gray;
            }
            return;
        }
        this.lastButton = include;
        for (int j = 0; j < this.textMeshesForButtons.Length; j++)
        {
            TextMesh textMesh = this.textMeshesForButtons[j];
            // A label turns white only if it is the TextMesh on the touched button's own object; a
            // button without one leaves every label gray.
            textMesh.color = (include.GetComponent<TextMesh>() != textMesh ? Color.gray : Color.white);
        }
    }
}
