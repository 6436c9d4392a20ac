/*
 * Manages the game's UI panels on the canvas of the scene object named "GameGUI", which holds
 * three layer containers: FixedLayer, PopUpLayer and TopLayer. Init must succeed before other
 * calls, since every lookup and open goes through the containers it stores. Opening a panel looks
 * its name up in the three per-layer dictionaries. When none is found, it loads and instantiates a
 * prefab from GUI/Prefabs, then parents the panel under its layer's container, registers it and
 * calls Open. Closing calls the panel's Close and drops its entry only when the panel is marked to
 * be destroyed on close. It also loads sprite atlases, sprites and textures from fixed GUI
 * resource folders.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.U2D;

public class GameGui : KernelSystem
{
    private GameObject root = null;
    private Canvas mainCanvas = null;
    private GameObject topPanelContainer = null;
    private GameObject popUpPanelContainer = null;
    private GameObject fixedPanelContainer = null;
    /// <summary>
    /// Each layer keeps its panels keyed by GameObject name. AddUIToCanvas writes the key and
    /// FindUI reads it, so a panel's name must match the uiname that callers pass.
    /// </summary>
    private Dictionary<string, XUIController> topPanelDic = new Dictionary<string, XUIController>(10);
    private Dictionary<string, XUIController> popUpPanelDic = new Dictionary<string, XUIController>(10);
    private Dictionary<string, XUIController> fixedPanelDic = new Dictionary<string, XUIController>(10);
    /// <summary>
    /// Scratch list reused by CloseAllUI to hold keys, because entries cannot be removed from a
    /// Dictionary while it is being enumerated. It is cleared before and after each use.
    /// </summary>
    private List<string> list2remove = new List<string>();
    
    public Canvas MainCanvas
    {
        get { return mainCanvas; }
    }
    
    public override void Clear()
    {
        // Clear force-destroys every layer, while OnQuit only closes panels and keeps those not
        // marked to be destroyed.
        CloseAllUI(true);
    }
    
    public override bool Init()
    {
        // Returns false at the first missing piece, so after a failed Init the later fields stay
        // null.
        root = GameObject.Find("GameGUI");
        if (!root) return false;
        
        mainCanvas = root.GetComponent<Canvas>();
        if (mainCanvas == null) return false;
        
        fixedPanelContainer = XUtility.FindGameObjectRecursively(root, "FixedLayer");
        if (!fixedPanelContainer) return false;
        
        popUpPanelContainer = XUtility.FindGameObjectRecursively(root, "PopUpLayer");
        if (!popUpPanelContainer) return false;

        topPanelContainer = XUtility.FindGameObjectRecursively(root, "TopLayer");
        if (!topPanelContainer) return false;
        return true;
    }
    
    public override void OnQuit()
    {
        CloseAllUI();
    }
    
    public override void OnUpdate(float timespan)
    {
    }
    
    public T OpenUI<T>(XTable property = null) where T : XUIController
    {
        // Uses the type name as the panel name, so OpenUI<Panel_Mail>() loads
        // GUI/Prefabs/Panel_Mail and looks for an entry named Panel_Mail.
        return OpenUI<T>(typeof(T).Name, property);
    }
    
    public T OpenUI<T>(string uiname, XTable property = null) where T : XUIController
    {
        // A registered panel of another type casts to null here, so a fresh copy is created, and
        // AddUIToCanvas then replaces the old entry with it.
        T ui = FindUI(uiname) as T;
        if (ui == null)
            ui = CreateUI<T>(uiname);
        if (ui != null)
        {
            // Reached for both reused and new panels. A panel that is already shown is re-parented
            // but not reopened, and its Property is left unchanged.
            AddUIToCanvas(ui, property);
            return ui;
        }
        else
        {
            XDebug.LogError(ui + " has no type " + typeof(T).ToString());
            return null;
        }
    }
    
    public void CloseUI(string uiname, bool forceDestroy = false)
    {
        XUIController ui = FindUI(uiname);
        if (ui != null)
        {
            CloseUI(ui, forceDestroy);
        }
    }
    
    public void CloseUI(XUIController UI, bool forceDestroy = false)
    {
        if (UI == null) return;
        // forceDestroy only sets the flag before Close runs. The panel's own DestoryOnClose
        // setting can still cause removal without it.
        if (forceDestroy)
            UI.DestoryOnClose = true;
        UI.Close();
        // Panels not marked for destruction stay in their dictionary, so the next OpenUI reuses
        // them instead of loading the prefab again.
        if (UI.DestoryOnClose)
        {
            switch (UI.Layer)
            {
                case GameUILayer.TOP:
                    topPanelDic.Remove(UI.name);
                    break;
                case GameUILayer.POPUP:
                    popUpPanelDic.Remove(UI.name);
                    break;
                case GameUILayer.FIXED:
                    fixedPanelDic.Remove(UI.name);
                    break;
            }
        }
    }
    
    public XUIController this[string name]
    {
        get { return FindUI(name); }
    }
    
    public bool IsOpenUI(string uiname)
    {
        XUIController ui = FindUI(uiname);
        if (ui != null) return ui.IsShow;
        return false;
    }
    
    public bool IsOpenUI<T>(string uiname, out T UI) where T : XUIController
    {
        UI = FindUI(uiname) as T;
        if (UI != null)
        {
            return UI.IsShow;
        }
        return false;
    }

    /// <summary>
    /// 关闭指定Layer下的所有界面
    /// </summary>
    /// <param name="layer"></param>
    /// <param name="forceDestroy"></param>
    public void CloseAllUI(GameUILayer layer, bool forceDestroy = false)
    {
        Dictionary<string, XUIController> dic = null;
        GameObject container = null;
        switch (layer)
        {
            case GameUILayer.TOP:
                container = topPanelContainer;
                dic = topPanelDic;
                break;
            case GameUILayer.POPUP:
                container = popUpPanelContainer;
                dic = popUpPanelDic;
                break;
            case GameUILayer.FIXED:
                container = fixedPanelContainer;
                dic = fixedPanelDic;
                break;
            default:
                Debug.LogError("Unknow game-ui-layer: " + layer);
                return;
        }
        // An empty registry returns here before the container's children are destroyed, even when
        // forceDestroy is set.
        if (dic.Count == 0) return;
        {
            list2remove.Clear();
            foreach (var ui in dic)
            {
                // A null value means the Unity object is already destroyed, so its key is dropped
                // without calling Close.
                if (ui.Value == null) { list2remove.Add(ui.Key); continue; }
                if (forceDestroy) ui.Value.DestoryOnClose = true;
                ui.Value.Close();
                if (ui.Value.DestoryOnClose) { list2remove.Add(ui.Key); }
            }
            for (int i = 0; i < list2remove.Count; ++i)
            {
                dic.Remove(list2remove[i]);
            }
            list2remove.Clear();
        }
        if (forceDestroy)
        {
            // Destroys every child of the layer container, including objects that were never
            // registered.
            XTransform.DestroyChildren(container.transform);
        }
    }

    public void CloseAllUI(bool forceDestroy = false)
    {
        // Closes the layers in the order FIXED, POPUP, TOP.
        CloseAllUI(GameUILayer.FIXED, forceDestroy);
        CloseAllUI(GameUILayer.POPUP, forceDestroy);
        CloseAllUI(GameUILayer.TOP, forceDestroy);
    }
    
    private XUIController FindUI(string uiname)
    {
        XUIController ui = null;
        // Searches TOP, then POPUP, then FIXED. If one name sits in two layers, the TOP entry
        // wins.
        if (topPanelDic.TryGetValue(uiname, out ui)) return ui;
        if (popUpPanelDic.TryGetValue(uiname, out ui)) return ui;
        if (fixedPanelDic.TryGetValue(uiname, out ui)) return ui;
        return null;
    }
    
    private T CreateUI<T>(string uiname) where T : XUIController
    {
        // Returns null when the prefab is missing, or when the instance lacks a component of type
        // T.
        GameObject prefab = GameApp.Asset.Load<GameObject>("GUI/Prefabs/" + uiname);
        if (prefab == null) return null;
        GameObject newUIObj = GameObject.Instantiate(prefab);
        // Unity appends a clone suffix to instantiated names. The name is cleaned here because it
        // becomes the dictionary key that FindUI matches against uiname.
        newUIObj.name = XUtility.CutCloneMarkForName(newUIObj.name);
        return newUIObj.GetComponent<T>();
    }
    
    private void AddUIToCanvas(XUIController ui, XTable property)
    {
        GameObject container = null;
        Dictionary<string, XUIController> dic = null;
        switch (ui.Layer)
        {
            case GameUILayer.TOP:
                container = topPanelContainer;
                dic = topPanelDic;
                break;
            case GameUILayer.POPUP:
                container = popUpPanelContainer;
                dic = popUpPanelDic;
                break;
            case GameUILayer.FIXED:
                container = fixedPanelContainer;
                dic = fixedPanelDic;
                break;
            default:
                Debug.LogError("Unknow game-ui-layer: " + ui.Layer);
                return;
        }

        // Passing false keeps the prefab's local position, rotation and scale under the new
        // container instead of preserving its world placement.
        ui.transform.SetParent(container.transform, false);
        XTransform.ActiveGameobject(ui, true);
        // Registering by name replaces any previous entry with the same name in this layer.
        dic[ui.name] = ui;

        if (ui)
        {
            if (ui.IsShow) return;
            // A missing property is replaced with an empty XTable, so Open here never receives a
            // null Property.
            if (property != null)
                ui.Property = property;
            else
                ui.Property = new XTable();
            ui.Open();
        }
    }
    
    public bool HavePopUpPanel
    {
        get
        {
            if (popUpPanelDic != null)
            {
                // True when the PopUpLayer container has any child, whether registered or not,
                // active or hidden.
                return popUpPanelContainer.transform.childCount > 0;
            }
            return false;
        }
    }
    
    public SpriteAtlas GetSpriteAtlas(string atlasname)
    {
        // Each call goes through GameApp.Asset.Load. The atlas properties below differ only in the
        // name they pass.
        return GameApp.Asset.Load<SpriteAtlas>("GUI/Atlas/" + atlasname);
    }
    public SpriteAtlas CommonAtlas { get { return GetSpriteAtlas("CommonAtlas"); } }
    public SpriteAtlas ActivityAtlas { get { return GetSpriteAtlas("ActivityAtlas"); } }
    public SpriteAtlas EmojiAtlas { get { return GetSpriteAtlas("EmojiAtlas"); } }
    public SpriteAtlas FlagAtlas { get { return GetSpriteAtlas("FlagAtlas"); } }
    public SpriteAtlas GiftAtlas { get { return GetSpriteAtlas("GiftAtlas"); } }
    public SpriteAtlas MainMenuAtlas { get { return GetSpriteAtlas("MainMenuAtlas"); } }
    public SpriteAtlas PokerNChipAtlas { get { return GetSpriteAtlas("PokerNChipAtlas"); } }
    public SpriteAtlas RankAtlas { get { return GetSpriteAtlas("RankAtlas"); } }
    public SpriteAtlas RoleBgAtlas { get { return GetSpriteAtlas("RoleBgAtlas"); } }
    public SpriteAtlas SlotMachineAtlas { get { return GetSpriteAtlas("SlotMachineAtlas"); } }
    
    public Sprite LoadSprite(string url)
    {
        return GameApp.Asset.Load<Sprite>("GUI/Textures/" + url);
    }
    
    public Texture LoadTexture(string url)
    {
        return GameApp.Asset.Load<Texture>("GUI/Textures/" + url);
    }
}
