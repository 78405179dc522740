/*
 * Drives the top title bar of a menu screen, which shows the player's coin count, N2O count and
 * skill points, and offers back, shop, achievement and context buttons. On instantiation, Awake
 * fills the coin and N2O item containers from ShopInfoManager and binds each bar button to its
 * show method. The coin and N2O show methods open stores built by ComponentConstant, and the hide
 * methods slide the drawer panels out and re-bind the buttons. Labels are read once at setup and
 * again by UpdateData, which BuySuccess, OnBack and the static UpdateDataAfterGetReward trigger.
 * The static Create instantiates the prefab and calls Init, so the controllers are assigned only
 * after Awake has already built the shop lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewTitleBarInfoWidget : AbstractWidget
{
    /// <summary>
    /// Set through SetNeededController; GoBackInvoke pops views on it and the shop items and
    /// dialogs receive it.
    /// </summary>
    private AbstractController parentController;

    // common controller
    private CommonController commonController;

    public LabelButtonWidget btnBack;


    // button Coin
    public LabelButtonWidget btnCoin;

    /// <summary>
    /// Slid out by HideCoinStore through Out(); the coin button itself opens a store built by
    /// ComponentConstant instead.
    /// </summary>
    public DrawerAnimationWidget panelCoinShop;

    public GameObject containerCoinShopItems;

    public LabelButtonWidget btnCloseCoinShop;


    //button N2O
    public LabelButtonWidget btnN2O;

    public DrawerAnimationWidget panelN2OShop;

    public GameObject containerN2OShopItems;

    public LabelButtonWidget btnCloseN2OShop;


    //button Archivement
    public LabelButtonWidget btnArchivement;
    public UILabel labelArchivementHint;

    public GameObject parentPanel;

    /// <summary>
    /// Called by OnBack with a null argument, and only when it is not null.
    /// </summary>
    public UIEventListener.VoidDelegate delBackToLastView;

    private const string FORMAT_MEDAL = "[ffcc00]{0:D2}[-] / {1:D2}";

    public LabelButtonWidget btnSingleLine;

    public LabelButtonWidget btnDoubleLine;

    public UILabel labelBtnTop;

    public UILabel labelBtnBottom;

    public GameObject panelClassSelect;

    public LabelButtonWidget btnS;

    public LabelButtonWidget btnA;

    public LabelButtonWidget btnB;

    public LabelButtonWidget btnC;

	public UILabel labelCoinCancel;
	
	public UILabel labelN2oCancel;
	
	public AudioClip soundMenu;

    /// <summary>
    /// Unity calls Awake as soon as the prefab is instantiated, so the shop lists and button
    /// bindings exist before Start or Init runs.
    /// </summary>
    void Awake()
    {
        this.InitCoin();
        this.InitN2O();
        this.InitArchivement();
    }

    public override void Start()
    {
        base.Start();

        // Adds a light particle effect to the foreground image of both currency buttons.
        ParticleConstant.ShowEffectItemLight(btnCoin.gameObject, btnCoin.imgFG.GetComponent<UIWidget>());
        ParticleConstant.ShowEffectItemLight(btnN2O.gameObject, btnN2O.imgFG.GetComponent<UIWidget>());
    }

    private void InitCoin()
    {
        // If this object has a UIPanel, each created item's panel gets the same depth so the items
        // draw at this bar's depth; otherwise items keep their prefab depth.
        UIPanel panelDepth = base.gameObject.GetComponent<UIPanel>();
        List<ShopInfo> listItemCoin = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString());
        for (int i = 0; i < listItemCoin.Count; i++)
        {
            // The loop index is passed as the item's position, and BuySuccess is the callback, so
            // any purchase refreshes this bar.
            ItemNewStoreGoodsWidget itemWidget = ItemNewStoreGoodsWidget.Create(this.parentController, this.containerCoinShopItems, listItemCoin[i], i, new UIEventListener.VoidDelegate(this.BuySuccess));
            if (panelDepth != null)
            {
                itemWidget.gameObject.GetComponent<UIPanel>().depth = panelDepth.depth;
            }
        }
        this.btnCloseCoinShop.SetDelegate(new UIEventListener.VoidDelegate(this.HideCoinStore));
        this.btnCoin.SetDelegate(new UIEventListener.VoidDelegate(this.ShowCoinStore));

        // Shows the count as it is at setup; later changes appear only after UpdateData runs.
        this.btnCoin.SetLabel(GameSettings.CountCoin.ToString());
		
		// The cancel label text comes from the localisation table.
		labelCoinCancel.text = i18n.GetString(4);
    }

    private void InitN2O()
    {
        UIPanel panelDepth = base.gameObject.GetComponent<UIPanel>();
        // Same construction as the coin list, but for N2O items, with N2O close and open handlers.
        List<ShopInfo> listItemN2O = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString());
        for (int i = 0; i < listItemN2O.Count; i++)
        {
            ItemNewStoreGoodsWidget itemWidget = ItemNewStoreGoodsWidget.Create(this.parentController, this.containerN2OShopItems, listItemN2O[i], i, new UIEventListener.VoidDelegate(this.BuySuccess));
            if (panelDepth != null)
            {
                itemWidget.gameObject.GetComponent<UIPanel>().depth = panelDepth.depth;
            }
        }
        this.btnCloseN2OShop.SetDelegate(new UIEventListener.VoidDelegate(this.HideN2OStore));

        this.btnN2O.SetDelegate(new UIEventListener.VoidDelegate(this.ShowN2OStore));

        this.btnN2O.SetLabel(GameSettings.CountN2O.ToString());
		
		labelN2oCancel.text = i18n.GetString(4);
    }

    private void InitArchivement()
    {
        // Shows the skill point total and the icon of the current achievement.
        this.btnArchivement.SetLabel(ArchiveInfoManager.SkillPoint.ToString());
        this.btnArchivement.SetFGImg(ArchiveInfoManager.GetCurrentArchivement().Icon);
        this.btnArchivement.SetDelegate(new UIEventListener.VoidDelegate(this.ShowArchivement));
    }

    private void BuySuccess(GameObject obj)
    {
        // Closes every panel before re-reading the counts, so the bar shows the values after the
        // purchase.
        this.HideAllPanels();
        UpdateData(null);
    }

    /// <summary>
    /// The argument is ignored; it matches the VoidDelegate signature so this can be bound directly
    /// to buttons.
    /// </summary>
    public void UpdateData(GameObject obj)
    {
        Debug.Log("UpdateData ==============================");
        this.btnN2O.SetLabel(GameSettings.CountN2O.ToString());
        this.btnCoin.SetLabel(GameSettings.CountCoin.ToString());
        this.btnArchivement.SetLabel(ArchiveInfoManager.SkillPoint.ToString());
    }

    private void GoBack(GameObject button)
    {
        // Invoke finds the target by its string name after a 0.1 second delay, so renaming
        // GoBackInvoke breaks this call silently.
        this.Invoke("GoBackInvoke", 0.1f);
    }

    protected void GoBackInvoke()
    {
        this.parentController.PopView();
    }

    private void ShowArchivement(GameObject button)
    {
        UMengConstant.CheckFirstRankView();

        this.HideAllPanels();
        // HideArchivement is passed as the dialog's close callback, so closing the dialog removes
        // it through ComponentConstant.
        ComponentConstant.CreateArchiveDialog(this.parentPanel, this.parentController, new UIEventListener.VoidDelegate(this.HideArchivement));
    }

    private void HideArchivement(GameObject button)
    {
        ComponentConstant.RemoveDialogArchive();
    }

    private void ShowCoinStore(GameObject button)
    {
        UMengConstant.CheckFirstCoinView();

        ComponentConstant.CreateCoinsStore(this.commonController, this.parentPanel, this.parentController);
    }

    private void HideCoinStore(GameObject button)
    {
        // Slides the drawer out and binds the coin button back to ShowCoinStore.
        this.panelCoinShop.Out();
        this.btnCoin.SetDelegate(new UIEventListener.VoidDelegate(this.ShowCoinStore));
    }

    private void ShowN2OStore(GameObject button)
    {
        UMengConstant.CheckFirstN2OView();

        ComponentConstant.CreateNitroStore(this.commonController, this.parentPanel, this.parentController);
        AudioUtil.PlaySoundEffect(soundMenu);
    }

    private void HideN2OStore(GameObject button)
    {
        this.panelN2OShop.Out();
        // Re-binds the N2O button and plays the menu sound, so each HideAllPanels call also plays
        // it once.
        this.btnN2O.SetDelegate(new UIEventListener.VoidDelegate(this.ShowN2OStore));
        AudioUtil.PlaySoundEffect(soundMenu);
    }

    public void HideAllPanels()
    {
        // Calls every hide method with null, whatever panel is currently open.
        this.HideCoinStore(null);
        this.HideN2OStore(null);
        this.HideArchivement(null);
    }

    public void ShowBtnBack()
    {
        btnBack.gameObject.SetActive(true);
        // The back button and the ImgHome child are shown one at a time; if the child is missing,
        // only the back button changes.
        if (transform.FindChild("ImgHome"))
            transform.FindChild("ImgHome").gameObject.SetActive(false);
    }

    public void HideBtnBack()
    {
        btnBack.gameObject.SetActive(false);
        if (transform.FindChild("ImgHome"))
            transform.FindChild("ImgHome").gameObject.SetActive(true);
    }

    public override void OutView()
    {
        // OutView and InView move the bar by the same 100 units in opposite directions, so they
        // must be paired: two OutView calls in a row leave it 200 units up.
        this.transform.localPosition += new Vector3(0, 100f, 0);
    }

    public override void InView()
    {
        Debug.Log("InView");
        this.transform.localPosition -= new Vector3(0, 100f, 0);
    }

    public void OnBack(GameObject obj)
    {
        // The bar is moved back into view before panels close and the delegate runs; the last step
        // refreshes every tagged title bar, this one included.
        this.InView();
        this.HideAllPanels();
        if (delBackToLastView != null)
        {
            delBackToLastView(null);
        }

        UpdateDataAfterGetReward();
    }
	
    public void SetNeededController(AbstractController abstractController, CommonController commonController)
    {
        this.parentController = abstractController;
        this.commonController = commonController;
    }

    public void Init(AbstractController abstractController, CommonController commonController)
    {
        this.SetNeededController(abstractController, commonController);
    }
    #region Single Double Button
    /// <summary>
    /// Single-line mode shows only the single button. The double-line button and the class panel
    /// are null-checked because they are optional, but btnSingleLine must be set.
    /// </summary>
    public void SetStateSingleLine(string label, UIEventListener.VoidDelegate delClick)
    {
        btnSingleLine.gameObject.SetActive(true);
        btnSingleLine.SetLabel(label);
        this.btnSingleLine.SetDelegate(delClick);
        if (btnDoubleLine != null)
            btnDoubleLine.gameObject.SetActive(false);
        if (panelClassSelect != null)
            panelClassSelect.SetActive(false);
    }

    public void SetStateDoubleLine(string labelTop, string labelBottom, UIEventListener.VoidDelegate delClick)
    {
        // Double-line mode writes both labels directly and hides the other two modes.
        btnDoubleLine.gameObject.SetActive(true);
        this.btnDoubleLine.SetDelegate(delClick);
        labelBtnTop.text = labelTop;
        labelBtnBottom.text = labelBottom;
        if (btnSingleLine != null)
            btnSingleLine.gameObject.SetActive(false);
        if (panelClassSelect != null)
            panelClassSelect.SetActive(false);
    }

    /// <summary>
    /// Class-select mode binds the four handlers to the S, A, B and C buttons and hides both line
    /// buttons. It returns a delegate bound to OnUiUpdate.
    /// </summary>
    public UIEventListener.VoidDelegate SetChangeClass(UIEventListener.VoidDelegate delC, UIEventListener.VoidDelegate delB,
        UIEventListener.VoidDelegate delA, UIEventListener.VoidDelegate delS)
    {
        panelClassSelect.SetActive(true);
        btnS.SetDelegate(delS);
        btnA.SetDelegate(delA);
        btnB.SetDelegate(delB);
        btnC.SetDelegate(delC);
        if (btnSingleLine != null)
            btnSingleLine.gameObject.SetActive(false);
        if (btnDoubleLine != null)
            btnDoubleLine.gameObject.SetActive(false);
        return new UIEventListener.VoidDelegate(OnUiUpdate);
    }

    void OnUiUpdate(GameObject obj)
    {

    }
    #endregion
    public static void Create(GameObject panelRoot, AbstractController controller, CommonController commonController)
    {
        // Loads the TitleBarInfo prefab from Resources, parents it under panelRoot at y = 300, and
        // copies the root's scale and rotation.
        GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/Component/TitleBarInfo"));
        go.transform.parent = panelRoot.transform;
        go.transform.localPosition = new Vector3(0, 300f, 0);
        go.transform.localScale = panelRoot.transform.localScale;
        go.transform.localEulerAngles = panelRoot.transform.localEulerAngles;
        // Init runs after Instantiate has returned, so Awake has already built the shop lists at
        // this point.
        go.GetComponent<NewTitleBarInfoWidget>().Init(controller, commonController);
    }

    public static void UpdateDataAfterGetReward()
    {
        // FindGameObjectsWithTag returns only active objects carrying the tag, so hidden title
        // bars are not refreshed. When none are found, the loop is skipped.
        GameObject[] objs = GameObject.FindGameObjectsWithTag("TitleBarInfo");
        if (objs != null && objs.Length > 0)
        {
            foreach (GameObject go in objs)
            {
                if (go.GetComponent<NewTitleBarInfoWidget>() != null)
                {
                    go.GetComponent<NewTitleBarInfoWidget>().UpdateData(null);
                }
            }
        }
    }
}
