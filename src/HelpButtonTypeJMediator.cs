/*
 * Disables clicking, then builds the help object from the HelpTypeJ prefab only if no object named
 * "Help" exists yet. It places the clone under the context view's parent at a fixed position. The
 * delayPlay coroutine starts either way.
 */
using UnityEngine;

public class HelpButtonTypeJMediator : HelpButtonMediator
{
    protected override void createHelpScene()
    {
        canClick = false;
        if (GameObject.Find("Help") == null)
        {
            GameObject helpPrefab = Resources.Load<GameObject>("Prefabs/SlotGame/HelpTypeJ");
            clone = GameObject.Instantiate(helpPrefab);
            clone.transform.parent = contextView.transform.parent;
            clone.name = "Help";
            clone.transform.position = new Vector3(-10.0f, -3.84f, 0);
            helpPrefab = null;
        }
        view.StartCoroutine(delayPlay());
    }
}
