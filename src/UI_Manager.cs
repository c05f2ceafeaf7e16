/*
 * Switches the main-menu panels on and off. Awake finds the shop, level, player-info and arsenal
 * panels under this object and registers handlers for five EventKey events with the EventManager.
 * OnDestroy removes the same five handlers. Each open handler activates its own panel, and
 * RETURN_MAIN deactivates all four. getInstance reaches the manager through the first NGUI root.
 */
using UnityEngine;

public class UI_Manager : MonoBehaviour
{
    private ShopPanel shopPanel;         //商城界面
    private UI_Level levelPanel;        //“到此一游”界面
    private UI_PlayerInfo UI_PlayerInfo;
    private ArsenalPanel arsenalPanel;


    private void Awake()
    {
        // The shop and arsenal scripts are added at runtime. The level and player-info scripts
        // must already be on their objects.
        shopPanel = transform.Find("ShopPanel").gameObject.AddComponent<ShopPanel>();
        levelPanel = transform.Find("LevelPanel").GetComponent<UI_Level>();
        UI_PlayerInfo = transform.Find("PlayerPanel").GetComponent<UI_PlayerInfo>();
        arsenalPanel = transform.Find("Arsenal").gameObject.AddComponent<ArsenalPanel>();

        addEvent();
    }
    private void OnDestroy()
    {
        removeEvent();
    }
    /// <summary>
    /// Returns null when NGUI has no root list. Otherwise it returns the UI_Manager on the first
    /// root, and GetComponent yields null if that root has none.
    /// </summary>
    public static UI_Manager getInstance()
    {
        if(UIRoot.list == null)
        {
            return null;
        }
        else
        {
            return UIRoot.list [0].transform.GetComponent<UI_Manager>();
        }
    }
    private void addEvent()
    {
        // The same method delegates are passed to removeEvent. Any key added here needs a matching
        // removal there, or the handler stays registered after this object is destroyed.
        EventManager.GetInstance().addEvent(EventKey.RETURN_MAIN, openMainUI);
        EventManager.GetInstance().addEvent(EventKey.OPEN_GUI_STORE, openShopUI);
        EventManager.GetInstance().addEvent(EventKey.GUI_PLAYERINFO, openPlayerUI);
        EventManager.GetInstance().addEvent(EventKey.GUI_LEVEL, openLevelUI);
        EventManager.GetInstance().addEvent(EventKey.GUI_ARSENAL, openArsenalUI);
    }
    private void removeEvent()
    {
        EventManager.GetInstance().removeEvent(EventKey.RETURN_MAIN, openMainUI);
        EventManager.GetInstance().removeEvent(EventKey.OPEN_GUI_STORE, openShopUI);
        EventManager.GetInstance().removeEvent(EventKey.GUI_PLAYERINFO, openPlayerUI);
        EventManager.GetInstance().removeEvent(EventKey.GUI_LEVEL, openLevelUI);
        EventManager.GetInstance().removeEvent(EventKey.GUI_ARSENAL, openArsenalUI);
    }

    void openMainUI(object obj, int tag = 0)
    {
        // Back to the main menu: the panels this manager opens are closed.
        shopPanel.gameObject.SetActive(false);
        levelPanel.gameObject.SetActive(false);
        UI_PlayerInfo.gameObject.SetActive(false);
        arsenalPanel.gameObject.SetActive(false);
    }

    void openShopUI(object obj, int tag = 0)
    {
        shopPanel.gameObject.SetActive(true);
        // initUI runs after activation every time the store event fires, so the shop content is
        // rebuilt on each opening.
        shopPanel.initUI();
    }

    void openLevelUI(object obj, int tag = 0)
    {
        levelPanel.gameObject.SetActive(true);
    }

    void openPlayerUI(object obj, int tag = 0)
    {
        UI_PlayerInfo.gameObject.SetActive(true);
    }

    void openArsenalUI(object obj, int tag = 0)
    {
        arsenalPanel.gameObject.SetActive(true);
    }
}
