/*
 * Shows the archive dialog: a detail pane for one archive row and a three-slot strip that pages
 * through the archive table. InitDialog must run first. It binds the close handler, fills the
 * detail pane from the current archive and current wealth level, aligns the strip to the page
 * holding the current archive, and wires the slot and paging buttons. A slot click redraws the
 * detail pane, using one index for both the archive and wealth tables. Paging shifts indexArchive
 * and redraws the strip.
 */
using UnityEngine;

public class ArchiveDialogView : AbstractView
{

    private CommonController commonController;

    public UITexture mask;
    public GameObject panMain;

    public GameObject containerArchivement;
    public ImageButtonWidget btnCloseArchivement;
    public UISprite imgArchivement;
    public UISprite imgBargeForeground;
    public UISprite imgBarge;
    public UILabel labelArchivement;
    public UILabel labelArchivementHint;
    public UILabel labelScore;
    public UILabel labelScoreHint;
    public UILabel labelHint;
    public UILabel labelWealth;
    public UILabel labelWealthScore;
    public UILabel labelWealthScoreValue;
    public UILabel labelWealthHint;

    public UILabel[] labelSkillPoint;
    public UILabel[] labelArchiveName;
    public UISprite[] imgLargeBargeBackground;
    public UISprite[] imgLargeBargeForeground;
    public ImageButtonWidget btnNext;
    public ImageButtonWidget btnPrevious;

    public ImageButtonWidget btnIconLeft;
    public ImageButtonWidget btnIconMiddle;
    public ImageButtonWidget btnIconRight;

    private UIEventListener.VoidDelegate delClose;
    private bool scaleAble = true;

    /// <summary>
    /// Index of the first archive in the strip; the slots show indexArchive, +1 and +2, so it stays
    /// within 0..7 and the last slot reaches at most index 9.
    /// </summary>
    private int indexArchive;

    public void InitDialog(UIEventListener.VoidDelegate delClose)
    {

        this.btnCloseArchivement.SetDelegate(delClose);

        // Clicking the background mask runs the same close handler as the close button.
        UIEventListener.Get(mask.gameObject).onClick = delClose;

        this.imgBarge.spriteName = ArchiveInfoManager.GetCurrentArchivement().IconLarge;
        this.imgBargeForeground.spriteName = ArchiveInfoManager.GetCurrentArchivement().IconForeground;

        WealthManager.UpdateWealth();
        UpdateDisplay(ArchiveInfoManager.GetCurrentArchivement().Id, WealthManager.GetCurrentWealth().id);

        btnIconLeft.SetDelegate(ClickArchiveLeft);
        btnIconMiddle.SetDelegate(ClickArchiveMiddle);
        btnIconRight.SetDelegate(ClickArchiveRight);

        // Rounds the current archive id down to a multiple of three to pick its page; for example,
        // id 5 gives 3. Id 9 would give page 9, whose slots would reach index 11, so it is pulled
        // back to 7, which shows 7, 8 and 9.
        indexArchive = ArchiveInfoManager.GetCurrentArchivement().Id / 3;
        indexArchive = indexArchive * 3;
        if (indexArchive == 9)
            indexArchive = 7;

        btnNext.SetDelegate(NextArchive);
        btnPrevious.SetDelegate(PreviousArchive);
        UpdateArchiveDisplay();
    }

    /// <summary>
    /// Each slot click passes its archive index as the wealth index too, so slot k shows archive
    /// row k beside wealth row k.
    /// </summary>
    void ClickArchiveLeft(GameObject btn)
    {
        UpdateDisplay(indexArchive, indexArchive);
    }

    void ClickArchiveMiddle(GameObject btn)
    {
        UpdateDisplay(indexArchive + 1, indexArchive + 1);
    }

    void ClickArchiveRight(GameObject btn)
    {
        UpdateDisplay(indexArchive + 2, indexArchive + 2);
    }

    /// <summary>
    /// Fills the detail pane from row archiveIndex of the archive table and row wealthIndex of the
    /// wealth table; each score line pairs the current value with the next row's threshold where
    /// one exists.
    /// </summary>
    void UpdateDisplay(int archiveIndex, int wealthIndex)
    {
        this.imgBarge.spriteName = ArchiveInfoData.datas[archiveIndex].IconLarge;
        this.imgBargeForeground.spriteName = ArchiveInfoData.datas[archiveIndex].IconForeground;

        this.labelArchivement.text = string.Format(i18n.GetString(275), ArchiveInfoData.datas[archiveIndex].ArchiveName);
        this.labelScoreHint.text = i18n.GetString(276);

        // Rows 0..8 compare current skill points with the next row's SkillPoint; for example,
        // archiveIndex 4 compares with row 5. Row 9 shows a dash placeholder unless the current
        // archive is already 9, in which case format 277 shows only the current value.
        if (archiveIndex + 1 < 10)
        {//10为开启n20的索引  

            this.labelScore.text = string.Format(i18n.GetString(283), ArchiveInfoManager.SkillPoint, ArchiveInfoData.datas[archiveIndex + 1].SkillPoint);
        }
        else if (archiveIndex + 1 == 10 && ArchiveInfoManager.GetCurrentArchivement().Id != 9)
        {
            this.labelScore.text = string.Format(i18n.GetString(283), ArchiveInfoManager.SkillPoint, "----------");
        }
        else
        {
            this.labelScore.text = string.Format(i18n.GetString(277), ArchiveInfoManager.SkillPoint);
        }
        this.labelArchivementHint.text = string.Format(i18n.GetString(168), ArchiveInfoData.datas[archiveIndex].N2OAddon);
        this.labelHint.text = i18n.GetString(279);
        this.labelWealth.text = string.Format(i18n.GetString(280), WealthLevelData.datas[wealthIndex].GetWealthName());
        this.labelWealthScore.text = i18n.GetString(281);

        // The same three cases apply to wealth, keyed on WealthManager.GetWealthLevel() rather
        // than the current archive id.
        if (wealthIndex + 1 < 10)
        {
            this.labelWealthScoreValue.text = string.Format(i18n.GetString(283), WealthManager.Wealth, WealthLevelData.datas[wealthIndex + 1].wealthBegin);
        }
        else if (wealthIndex + 1 == 10 && WealthManager.GetWealthLevel() != 9)
        {
            this.labelWealthScoreValue.text = string.Format(i18n.GetString(283), WealthManager.Wealth, "------------");
        }
        else
        {
            this.labelWealthScoreValue.text = string.Format(i18n.GetString(277), WealthManager.Wealth);
        }
        this.labelWealthHint.text = string.Format(i18n.GetString(282), WealthLevelData.datas[wealthIndex].multiples);
    }

    /// <summary>
    /// Steps one page forward, and any result past 6 becomes 7, so from 6 or 7 the strip lands on
    /// 7.
    /// </summary>
    void NextArchive(GameObject btn)
    {
        indexArchive += 3;

        if (indexArchive > 6)
            indexArchive = 7;

        UpdateArchiveDisplay();
    }

    /// <summary>
    /// Steps one page back and clamps at 0; from 7 this gives 4, then 1, then 0.
    /// </summary>
    void PreviousArchive(GameObject btn)
    {
        indexArchive -= 3;

        if (indexArchive < 0)
            indexArchive = 0;

        UpdateArchiveDisplay();
    }

    void UpdateArchiveDisplay()
    {

        for (int i = 0; i < 3; i++)
        {
            this.imgLargeBargeBackground[i].spriteName = ArchiveInfoData.datas[indexArchive + i].IconLarge;
            this.imgLargeBargeForeground[i].spriteName = ArchiveInfoData.datas[indexArchive + i].IconForeground;


            // The slot holding the current archive wraps its name and skill points in an NGUI
            // color tag so that it stands out; the other slots use plain text.
            if (indexArchive + i == ArchiveInfoManager.GetCurrentArchivement().Id)
            {
                labelArchiveName[i].text = "[FFE400]" + ArchiveInfoData.datas[indexArchive + i].ArchiveName + "[-]";
                this.labelSkillPoint[i].text = "[FFE400]" + ArchiveInfoData.datas[indexArchive + i].SkillPoint.ToString() + "[-]";
            }
            else
            {
                labelArchiveName[i].text = ArchiveInfoData.datas[indexArchive + i].ArchiveName;
                this.labelSkillPoint[i].text = ArchiveInfoData.datas[indexArchive + i].SkillPoint.ToString();
            }
        }
    }

    /// <summary>
    /// Plays the panel's scale-out and adds a 0.2 s alpha fade from 1 to 0 on this object.
    /// </summary>
    public void MoveOut()
    {
        this.panMain.GetComponent<SwitchScaleWidget>().Out();

        TweenAlpha tween = this.gameObject.AddComponent<TweenAlpha>();
        tween.from = 1f;
        tween.to = 0f;
        tween.duration = 0.2f;
        tween.method = UITweener.Method.EaseOut;
    }
}
