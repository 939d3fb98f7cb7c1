/*
 * Shows a vertical popup menu with one button per string, resizes its background to fit the rows
 * and moves to the height of a given screen position. Buttons and separator lines are cloned from
 * the template objects found in SetUIElement and kept in lists for reuse by index. Each clone is
 * named "btn" plus its index, so a click is turned back into that index for m_onBtnClicked.
 * CreateWindow must run before RefreshView or InitWindow(false), since both use the lists it
 * creates.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class HandleGuildMemberOpWindow : WindowRoot
{
    public System.Action<int> m_onBtnClicked = null;// btn

    private Transform m_bg;
    private Transform m_line;
    private Transform m_btn;
    /// <summary>
    /// Height of one button row, read from the background sprite's size before RefreshView resizes
    /// it.
    /// </summary>
    private Vector2 btnSize;
    private List<Transform> m_btns;
    private List<Transform> m_lines;

    private int m_btnCount = 1;

    //<summary>
    //打开当前的面板
    //</summary>
    //<param name="open">true:打开ui。false:关闭ui</param>
    public override void InitWindow(bool open = true, int state = 0)
    {
        // 判断摄像机状态
        this.InitCamera(open, true);

        base.InitWindow(open, state);

        // Closing hides every pooled button and line, but not the templates.
        if (!open)
        {
            this.HideGO();
        }
    }

    private void HideGO()
    {
        for (int i = 0; i < this.m_btns.Count; i++)
        {
            this.SetActive(this.m_btns[i], false);
        }

        for (int i = 0; i < this.m_lines.Count; i++)
        {
            this.SetActive(this.m_lines[i], false);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // 界面赋值
        SetUIElement();

    }

    private void SetUIElement()
    {

        m_bg = GetTrans("bg");
        m_line = GetTrans("line");
        m_btn = GetTrans("Btn");

        this.m_btns = new List<Transform>();
        this.m_lines = new List<Transform>();

        UISprite mSprite = this.m_bg.GetComponent<UISprite>();
        this.btnSize = new Vector2(mSprite.width, mSprite.height);
    }

    // 刷新界面
    public void RefreshView(List<string> txts, Vector3 pos)
    {
        this.m_btnCount = txts.Count;

        UISprite[] mSprites = this.m_bg.GetComponents<UISprite>();
        if (mSprites.Length == 0)
        {
            return;
        }

        for (int j = 0; j < mSprites.Length; j++)
        {
            // The background height becomes the row count times the row height; for example, a
            // 40-unit row and 3 texts give 120.
            mSprites[j].height = (int)this.btnSize.y * this.m_btnCount;
        }

        // 背景半高
        int height = mSprites[0].height >> 1;
        this.HideGO();
        for (int i = 0; i < this.m_btnCount; i++)
        {
            GameObject item = null;
            // Buttons and lines are pooled and reused by index. Extras from an earlier, longer
            // call are hidden by HideGO above before the needed ones are shown again.
            if (this.m_btns.Count >= i + 1)
            {
                item = this.m_btns[i].gameObject;
            }
            else
            {
                item = UnityEngine.Object.Instantiate(this.m_btn.gameObject);
                this.m_btns.Add(item.transform);

                // OnBtnClicked parses the "btn" prefix plus index back into the index it passes to
                // m_onBtnClicked.
                item.name = "btn" + i;
                item.transform.parent = this.m_btn.parent;
                item.transform.localScale = this.m_btn.localScale;
            }
            // Rows are laid out downward from the background's centre. With a half height of 60
            // and a 40-unit row, row 0 sits at 40, row 1 at 0 and row 2 at -40.
            float newY = height - (i + 0.5f) * this.btnSize.y;
            item.transform.localPosition = new Vector3(item.transform.localPosition.x, newY, item.transform.localPosition.z);

            this.SetActive(item.transform, true);

            // 中心位置
            this.GetTrans(item.transform, "btn").GetComponent<BoxCollider>().center = Vector3.zero; 

            this.SetLabel(item.transform, txts[i]);// 重新设置标题名称
            // A separator goes below every row except the last, half a row under that row's
            // centre; in the example above they sit at 20 and -20.
            if (i != this.m_btnCount - 1)
            {
                GameObject itemLine = null;
                if (this.m_lines.Count >= i + 1)
                {
                    itemLine = this.m_lines[i].gameObject;
                }
                else
                {
                    itemLine = UnityEngine.Object.Instantiate(this.m_line.gameObject);
                    this.m_lines.Add(itemLine.transform);

                    itemLine.name = "line" + i;
                    itemLine.transform.parent = this.m_line.parent;
                    itemLine.transform.localScale = this.m_line.localScale;
                }
                itemLine.transform.localPosition = new Vector3(this.m_line.transform.localPosition.x, 
                    newY - this.btnSize.y * 0.5f, this.m_line.transform.localPosition.z);

                this.SetActive(itemLine.transform, true);
            }
        }

        // The templates stay hidden so that only the clones show.
        this.SetActive(this.m_btn, false);
        this.SetActive(this.m_line, false);

        // pos is a screen position; only its world y is applied, so the popup keeps its own x and
        // z.
        Vector3 realpos = this.GetCameraStruct().m_camera.ScreenToWorldPoint(pos);
        // 设置位置
        this.transform.position = new Vector3(this.transform.position.x, realpos.y, this.transform.position.z);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }
        string name = gb.name;
        if(name == "bgBtn")
        {
            this.InitWindow(false, 0);
            return;
        }
        // Clicks land on the inner "btn" child, so the parent's name, such as "btn2", identifies
        // the row.
        string tranname = gb.transform.parent.name;
        OnBtnClicked(tranname);
    }
    // 处理btn的点击事件
    private void OnBtnClicked(string name)
    {
        // 点击了btn
        if (!name.Contains("btn"))
        {
            return;
        }

        // 赋值索引
        int index;
        // The text after the 3-character prefix must parse as an int; "btn2" yields 2, and
        // anything else is ignored.
        if(int.TryParse(name.Substring(3),out index))
        {
            if(!NullUtil.IsNull(this.m_onBtnClicked))
            {
                this.m_onBtnClicked(index);
            }
        }
    }

    public void ClearDelegate()
    {
        this.m_onBtnClicked = null;
    }
}
