/*
 * Toggles a small pop-up of three transient buttons, created as children of this object: a sliding
 * background, a help button and an options button. GenerateOptions creates them after a 0.1 second
 * delay when there are no children. Otherwise it fires the close animations on the help and
 * options children and destroys all three 0.3 seconds later. The close and destroy paths address
 * children by index, so they rely on CreatObjects adding them in the order sliding, help, options.
 * The help button opens help through ButtonManager, and the options button switches the game state
 * to Options.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsGenerator : MonoBehaviour
{
    private static OptionsGenerator instance;

    internal static OptionsGenerator Instance
    {
        get
        {
            if (null != instance)
                return instance;
            instance = FindObjectOfType(typeof(OptionsGenerator)) as OptionsGenerator;
            if (null != instance)
                return instance;
            GameObject singletonObject = new GameObject("OptionsGenerator");
            instance = singletonObject.AddComponent<OptionsGenerator>();
            return instance;
        }
    }

    public GameObject prefabHelp;
    public GameObject prefabOptions;
    public GameObject prefabSlidingBG;

    public void GenerateOptions()
    {
        if (transform.childCount == 0)
        {
            // Invoke calls by name, so renaming CreatObjects or DestroyMiniIcons breaks it without
            // a compile error. A second tap before it runs replaces the pending creation.
            CancelInvoke("CreatObjects");
            Invoke("CreatObjects", 0.1f);
        }
        else
        {
            // Indices 1 and 2 are the help and options buttons from CreatObjects' creation order;
            // each needs an Animator with these triggers.
            transform.GetChild(1).gameObject.GetComponent<Animator>().SetTrigger("helpMiniClose");
            transform.GetChild(2).gameObject.GetComponent<Animator>().SetTrigger("CloseMiniOption");
            // Destruction waits 0.3 seconds so the close animations can play; until then
            // childCount stays nonzero, so another tap repeats the close rather than creating a
            // second set.
            Invoke("DestroyMiniIcons", 0.3f);
        }
    }

    private void CreatObjects()
    {
        CreatSliding();
        CreatHelp();
        CreatOption();
    }

    
    /// <summary>
    /// Removes the pop-up at once with no animation; GetChild throws if fewer than three children
    /// exist, so this expects exactly the set CreatObjects makes.
    /// </summary>
    internal void ClearOptions()
    {
        if (transform.childCount != 0)
        {
            Destroy(transform.GetChild(0).gameObject);
            Destroy(transform.GetChild(1).gameObject);
            Destroy(transform.GetChild(2).gameObject);
        }
    }
    
    private void DestroyMiniIcons()
    {
        if (transform.childCount != 0)
        {
            Destroy(transform.GetChild(0).gameObject);
            Destroy(transform.GetChild(1).gameObject);
            Destroy(transform.GetChild(2).gameObject);
        }
    }

    private void CreatSliding()
    {
        GameObject innerButton = Instantiate(prefabSlidingBG);

        innerButton.name = "transientButtonSliding";

        innerButton.transform.SetParent(transform, false);
    }

    private void CreatHelp()
    {
        GameObject innerButton = Instantiate(prefabHelp);

        innerButton.name = "transientButtonHelp";

        innerButton.transform.SetParent(transform, false);

        // Places the button at x 0, with its y taken from this object's anchored x.
        innerButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, gameObject.GetComponent<RectTransform>().anchoredPosition.x, 0);

        Button newButton = innerButton.GetComponent<Button>();

        newButton.onClick.AddListener(() => {
            Help();
        });
    }
    private void CreatOption()
    {
        GameObject innerButton = Instantiate(prefabOptions);

        innerButton.name = "transientButtonOptions";

        innerButton.transform.SetParent(transform, false);

        innerButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, gameObject.GetComponent<RectTransform>().anchoredPosition.x, 0);

        Button newButton = innerButton.GetComponent<Button>();

        newButton.onClick.AddListener(() => {
            Options();
        });
    }
    private void Help()
    {
        ButtonManager.Instance.ButtonOpenHelp();
    }
    private void Options()
    {
        GameStateManager.Instance.SetGameStateTo(GameStateManager.GameState.Options);
    }

}
