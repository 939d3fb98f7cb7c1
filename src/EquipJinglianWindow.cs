/*
 * Drives a two-column window where the player swaps one advanced attribute between two equips. The
 * left column shows the equip in the static SelectEquip, and the right column shows the equip
 * EquipSys returns for the same position. The caller must set SelectEquip before opening, because
 * InitWindowDetail closes the window again when it or the counterpart is missing. Clicking a row
 * on one side records a 1-based selection index and greys out rows on the other side that
 * EquipSys.CheckCanRefine rejects. The start button stays grey until both sides have a selection;
 * it then sends a refine request, and the reply plays a result panel comparing the two attribute
 * scores.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



    public class EquipJinglianWindow : WindowRoot
    {
        /// <summary>
        /// Caller-supplied equip for the left column, read by InitWindowDetail and cleared by Reset
        /// on close. ReqRefine sends this original object, while the left indices refer to the
        /// filtered copy in saveSelectEquip.
        /// </summary>
        public static EquipData SelectEquip;
        /// <summary>
        /// Counterpart equip for the right column, resolved by position in InitWindowDetail; null
        /// there closes the window.
        /// </summary>
        private EquipData posEquip;
        /// <summary>
        /// Copy of SelectEquip with every attribute whose id is 0 or less removed, so left row i
        /// always maps to m_attrAdv[i] of this copy.
        /// </summary>
        private EquipData saveSelectEquip;

        private Transform leftTrans;
        private Transform rightTrans;

        private Transform salebtn_kaishi;

        /// <summary>
        /// Row transforms taken from the children of leftProperty and rightProperty in hierarchy
        /// order; row i displays attribute i of its equip.
        /// </summary>
        private List<Transform> m_leftPropertys;
        private List<Transform> m_rightPropertys;
        /// <summary>
        /// 1-based selection parsed from the clicked row's name suffix, and 0 means nothing is
        /// selected; clicking "rightProperty3" stores 3 and refers to m_attrAdv[2].
        /// </summary>
        private int m_rightSelectPropIndex;
        private Transform m_rightSelectPTrans;
        private int m_leftSelectPropIndex;
        private Transform m_leftSelectPTrans;
        /// <summary>
        /// Result panel whose children nowAttr, newAttr and zhanlitisheng are filled by ShowFinish.
        /// </summary>
        private Transform jinglianFinish;
        private Transform nowAttr;
        private Transform newAttr;
        private Transform zhanlitisheng;
        private Transform fx_jinglianwangcheng;

        /// <summary>
        /// Caches the transforms once, before any InitWindow call reads them.
        /// </summary>
        protected override void CreateWindow()
        {
            base.CreateWindow();
            this.SetUIElement();
        }

        /// <summary>
        /// Looks up children by name; if leftProperty or rightProperty is absent, its list stays
        /// empty and every row loop over it does nothing.
        /// </summary>
        private void SetUIElement()
        {
            this.leftTrans = GetTrans(this.transform, "left");
            this.rightTrans = GetTrans(this.transform, "right");

            var leftProperty = GetTrans(this.leftTrans, "leftProperty");
            this.m_leftPropertys = new List<Transform>();
            if (leftProperty != null)
            {
                for (var i = 0; i < leftProperty.childCount; i++)
                {
                    this.m_leftPropertys.Add(leftProperty.GetChild(i));
                }
            }

            var rightProperty = GetTrans(this.rightTrans, "rightProperty");
            this.m_rightPropertys = new List<Transform>();
            if (rightProperty != null)
            {
                for (var i = 0; i < rightProperty.childCount; i++)
                {
                    this.m_rightPropertys.Add(rightProperty.GetChild(i));
                }
            }

            this.salebtn_kaishi = GetTrans(this.transform, "salebtn_kaishi");

            this.jinglianFinish = GetTrans(this.transform, "jinglianFinish");
            this.zhanlitisheng = GetTrans(this.jinglianFinish, "zhanlitisheng");
            this.nowAttr = GetTrans(this.jinglianFinish, "nowAttr");
            this.newAttr = GetTrans(this.jinglianFinish, "newAttr");

            this.fx_jinglianwangcheng = GetTrans(this.transform, "fx_jinglianwangcheng");
        }

        /// <summary>
        /// Opening hides the result panel and effect left from a previous session before building
        /// the columns. Closing resets the selections, and InitWindowDetail may call this close
        /// path itself while opening.
        /// </summary>
        public override void InitWindow(bool open = true, int state = 1)
        {
            InitCamera(open);
            base.InitWindow(open, state);
            if (open)
            {
                this.SetActive(this.jinglianFinish, false);
                this.SetActive(this.fx_jinglianwangcheng, false);
                this.InitWindowDetail();
            }
            else
            {
                // Running coroutines, such as a pending ShowFinish, are stopped unless both memory
                // flags are true.
                if (GameRoot.Clear_Memory_RealTime == false || Constants.CLEAR_MEMORY_REALTIME == false )
                {
                    this.StopAllCoroutines();
                }
                this.Reset();
            }
        }

        /// <summary>
        /// Clears the static SelectEquip, so the next open needs a fresh assignment;
        /// saveSelectEquip is left as is because InitWindowDetail rebuilds it.
        /// </summary>
        private void Reset()
        {
            SelectEquip = null;
            this.posEquip = null;
            this.m_rightSelectPropIndex = 0;
            this.m_rightSelectPTrans = null;
            this.m_leftSelectPropIndex = 0;
            this.m_leftSelectPTrans = null;
        }

        /// <summary>
        /// Builds both columns from SelectEquip. HandleBtnOk also calls it after a refine, so it
        /// rereads whatever SelectEquip and EquipSys hold at that point.
        /// </summary>
        private void InitWindowDetail()
        {
            if (SelectEquip == null)
            {
                this.InitWindow(false);
                return;
            }

            this.saveSelectEquip = new EquipData(SelectEquip);
            // Walks backwards so RemoveAt does not shift unvisited entries; ids [5, 0, 7] become
            // [5, 7], shown as leftProperty rows 1 and 2.
            for (var i = this.saveSelectEquip.m_attrAdv.Count - 1; i >= 0; i--)
            {
                if (this.saveSelectEquip.m_attrAdv[i].attradv_id <= 0)
                {
                    this.saveSelectEquip.m_attrAdv.RemoveAt(i);
                }
            }

            // Position 9 checks slot 9 and then slot 10, keeping the first equip that passes
            // CheckEquipAvailable and has the same set value as SelectEquip. If neither matches,
            // posEquip stays null. Every other position takes whatever EquipSys returns for that
            // pos.
            if (SelectEquip.m_tableData.pos == 9)
            {
                this.posEquip = EquipSys.Instance.GetEquipDataByPos(9);
                if (EquipSys.CheckEquipAvailable(this.posEquip) == false || this.posEquip.m_tableData.set != SelectEquip.m_tableData.set)
                {
                    this.posEquip = EquipSys.Instance.GetEquipDataByPos(10);
                    if (EquipSys.CheckEquipAvailable(this.posEquip) == false ||
                        this.posEquip.m_tableData.set != SelectEquip.m_tableData.set)
                    {
                        this.posEquip = null;
                    }
                }
            }
            else
            {
                this.posEquip = EquipSys.Instance.GetEquipDataByPos(SelectEquip.m_tableData.pos);
            }

            if (this.posEquip == null)
            {
                this.InitWindow(false);
                return;
            }
            
            // The start button begins grey because both indices are 0 at this point; SetKaiShiBtn
            // updates it after each click.
            SetGray(this.salebtn_kaishi,true);
            this.SetRightEquip();
            this.SetLeftEquip();
        }

        /// <summary>
        /// Fills the right header and rows from posEquip. The name is the quality colour, the
        /// promotion text and the table name, plus "+N" when strengthLv is above 0, for example
        /// "+5" for strengthLv 5.
        /// </summary>
        private void SetRightEquip()
        {
            var trans = GetTrans(this.rightTrans, "EquipIconItem");
            SetQulity(GetTrans(trans, "quality"), this.posEquip.m_tableData.quality);
            LoadIcon(GetTrans(trans, "ico"), this.posEquip.m_tableData.icon);
            SetLabel(GetTrans(trans, "label_star"), GetEquipStarText(this.posEquip.m_tableData.star));
            SetLabel(GetTrans(trans, "zdl"), this.posEquip.m_score);
            var temp = GetqulityColor(this.posEquip.m_tableData.quality) +
                       GetEquipPinJieText(this.posEquip.m_promotionLv) + this.posEquip.m_tableData.name;
            if (this.posEquip.m_strengthLv > 0)
            {
                temp = temp + "+" + this.posEquip.m_strengthLv;
            }
            SetLabel(GetTrans(this.rightTrans, "label_name"), temp);

            Transform temp1 = null;
            // With 2 attributes, star 10 and 5 rows: rows 0 and 1 show the attributes with btn
            // visible, row 2 shows the locked hint, and rows 3 and 4 are hidden. At star 15 or
            // above, no locked row is shown.
            for (var i = 0; i < this.m_rightPropertys.Count; i++)
            {
                temp1 = this.m_rightPropertys[i];
                if (this.posEquip.m_attrAdv != null && this.posEquip.m_attrAdv.Count > i)
                {
                    this.SetActive(temp1, true);
                    SetLabel(GetTrans(temp1, "label"),
                        this.GetAttrAdvText(this.posEquip.m_attrAdv[i], true, true));
                    this.SetActive(GetTrans(temp1, "bg"), false);
                    this.SetActive(GetTrans(temp1, "btn"), true);
                    this.SetActive(GetTrans(temp1, "btn2"), false);
                    this.SetActive(GetTrans(temp1, "arraw"), false);
                    this.SetActive(GetTrans(temp1, "label_new"), false);
                }
                else if (i == this.posEquip.m_attrAdv.Count && this.posEquip.m_tableData.star < 15)
                {
                    this.SetActive(temp1, true);
                    SetLabel(GetTrans(temp1, "label"), this.GetUnActivedAdAttr(this.posEquip.m_tableData.star));
                    this.SetActive(GetTrans(temp1, "bg"), false);
                    this.SetActive(GetTrans(temp1, "btn"), false);
                    this.SetActive(GetTrans(temp1, "btn2"), false);
                    this.SetActive(GetTrans(temp1, "arraw"), false);
                    this.SetActive(GetTrans(temp1, "label_new"), false);
                    this.SetActive(GetTrans(temp1, "label_new"), false);
                }
                else
                {
                    this.SetActive(temp1, false);
                }
            }
        }

        /// <summary>
        /// Same header layout as SetRightEquip but for the filtered copy. Left rows only show
        /// existing attributes, with no locked row and no btn toggle.
        /// </summary>
        private void SetLeftEquip()
        {
            var trans = GetTrans(this.leftTrans, "EquipIconItem");
            SetQulity(GetTrans(trans, "quality"), this.saveSelectEquip.m_tableData.quality);
            LoadIcon(GetTrans(trans, "ico"), this.saveSelectEquip.m_tableData.icon);
            SetLabel(GetTrans(trans, "label_star"), GetEquipStarText(this.saveSelectEquip.m_tableData.star));
            SetLabel(GetTrans(trans, "zdl"), this.saveSelectEquip.m_score);
            var temp = GetqulityColor(this.saveSelectEquip.m_tableData.quality) +
                       GetEquipPinJieText(this.saveSelectEquip.m_promotionLv) + this.saveSelectEquip.m_tableData.name;
            if (this.saveSelectEquip.m_strengthLv > 0)
            {
                temp = temp + "+" + this.saveSelectEquip.m_strengthLv;
            }
            SetLabel(GetTrans(this.leftTrans, "label_name"), temp);

            Transform temp1 = null;
            for (var i = 0; i < this.m_leftPropertys.Count; i++)
            {
                temp1 = this.m_leftPropertys[i];
                if (this.saveSelectEquip.m_attrAdv != null && this.saveSelectEquip.m_attrAdv.Count > i)
                {
                    this.SetActive(temp1, true);
                    SetLabel(GetTrans(temp1, "label"),
                        this.GetAttrAdvText(this.saveSelectEquip.m_attrAdv[i], true, true));
                    this.SetActive(GetTrans(temp1, "bg"), false);
                    this.SetActive(GetTrans(temp1, "btn2"), false);
                }
                else
                {
                    this.SetActive(temp1, false);
                }
            }
        }

        /// <summary>
        /// Runs after the right selection changes. Each left label is redrawn grey when
        /// CheckCanRefine rejects it against the selected right attribute. A left selection that
        /// becomes invalid is cleared along with its highlight, and unselected rows lose their
        /// highlight.
        /// </summary>
        private void RefreshLeftPro()
        {
            Transform temp = null;
            bool bShowNoTips = true;
            for (var i = 0; i < this.m_leftPropertys.Count; i++)
            {
                temp = this.m_leftPropertys[i];
                if (this.saveSelectEquip.m_attrAdv != null && this.saveSelectEquip.m_attrAdv.Count > i)
                {
                    var b = this.CheckCanRefine(this.saveSelectEquip.m_attrAdv[i].attradv_id);
                    SetLabel(GetTrans(temp, "label"),
                        this.GetAttrAdvText(this.saveSelectEquip.m_attrAdv[i], true, true, !b));
                    this.SetActive(temp, true);
                    // Row i is the selected row when i + 1 equals the 1-based index; a selected
                    // row that is still valid keeps its bg and btn2.
                    if (i + 1 == this.m_leftSelectPropIndex)
                    {
                        if (!b)
                        {
                            this.m_leftSelectPropIndex = 0;
                            this.m_leftSelectPTrans = null;
                            this.SetActive(GetTrans(temp, "bg"), false);
                            this.SetActive(GetTrans(temp, "btn2"), false);
                        }
                    }
                    else
                    {
                        this.SetActive(GetTrans(temp, "bg"), false);
                        this.SetActive(GetTrans(temp, "btn2"), false);
                    }
                    if (b)
                    {
                        bShowNoTips = false;
                    }
                }
            }
            // The tip appears only when no left attribute passed CheckCanRefine.
            if (bShowNoTips)
            {
                WindowRoot.ShowTips(2003109);
            }
            // Redraws the right labels without grey so the side that was just clicked shows normal
            // colours.
            for (var i = 0; i < this.posEquip.m_attrAdv.Count; i++)
            {
                temp = this.m_rightPropertys[i];
                SetLabel(GetTrans(temp, "label"), this.GetAttrAdvText(this.posEquip.m_attrAdv[i], true, true));
            }
        }

        /// <summary>
        /// Mirror of RefreshLeftPro, run after the left selection changes: right rows are checked
        /// against the selected left attribute. Unlike the left version, it does not reactivate
        /// rows.
        /// </summary>
        private void RefreshRightPro()
        {
            bool bShowNoTips = true;
            Transform temp = null;
            for (var i = 0; i < this.m_rightPropertys.Count; i++)
            {
                temp = this.m_rightPropertys[i];
                if (this.posEquip.m_attrAdv != null && this.posEquip.m_attrAdv.Count > i)
                {
                    var b = this.CheckCanRefine(this.posEquip.m_attrAdv[i].attradv_id, false);
                    SetLabel(GetTrans(temp, "label"),
                        this.GetAttrAdvText(this.posEquip.m_attrAdv[i], true, true, !b));
                    if (i + 1 == this.m_rightSelectPropIndex)
                    {
                        if (!b)
                        {
                            this.m_rightSelectPropIndex = 0;
                            this.m_rightSelectPTrans = null;
                            this.SetActive(GetTrans(temp, "bg"), false);
                            this.SetActive(GetTrans(temp, "btn2"), false);
                        }
                    }
                    else
                    {
                        this.SetActive(GetTrans(temp, "bg"), false);
                        this.SetActive(GetTrans(temp, "btn2"), false);
                    }

                    if (b)
                    {
                        bShowNoTips = false;
                    }
                }
            }
            if (bShowNoTips)
            {
                WindowRoot.ShowTips(2003109);
            }
            for (var i = 0; i < this.saveSelectEquip.m_attrAdv.Count; i++)
            {
                temp = this.m_leftPropertys[i];
                SetLabel(GetTrans(temp, "label"), this.GetAttrAdvText(this.saveSelectEquip.m_attrAdv[i], true, true));
            }
        }

        /// <summary>
        /// isLeft says which side advId belongs to; it is checked against the selection on the
        /// opposite side. With nothing selected there, every attribute is allowed. EquipSys gets
        /// the selected attribute id, its equip, the candidate id and the candidate's equip, in
        /// that order.
        /// </summary>
        private bool CheckCanRefine(int advId, bool isLeft = true)
        {
            if (!isLeft)
            {
                if (this.m_leftSelectPropIndex == 0)
                {
                    return true;
                }
                return EquipSys.Instance.CheckCanRefine(this.saveSelectEquip.m_attrAdv[this.m_leftSelectPropIndex - 1].attradv_id,
                    this.saveSelectEquip, advId, this.posEquip);
            }
            if (this.m_rightSelectPropIndex == 0)
            {
                return true;
            }
            return EquipSys.Instance.CheckCanRefine(this.posEquip.m_attrAdv[this.m_rightSelectPropIndex - 1].attradv_id,
                this.posEquip, advId, this.saveSelectEquip);
        }

        /// <summary>
        /// Handles names like "rightProperty4" (14 characters, so one-digit suffixes only) and
        /// returns true for every such row, marking the click as handled. Re-clicking the current
        /// selection, or clicking index Count + 1 (the locked hint row), changes nothing.
        /// </summary>
        private bool IsRightClickProperty(GameObject gb)
        {
            var name = gb.name;
            if (name.Length == 14 && name.Substring(0, 13).Equals("rightProperty"))
            {
                var index = int.Parse(name.Substring(13));
                if (index == this.m_rightSelectPropIndex || index == this.posEquip.m_attrAdv.Count + 1)
                {
                    return true;
                }
                var isRefresh = false;
                // Decided from the state before the new index is stored: the left side is redrawn
                // when it has no selection, or when the clicked right attribute fails against the
                // current left selection. RefreshLeftPro then uses the new right index and may
                // clear the left selection.
                if (this.m_leftSelectPropIndex == 0 ||
                    (this.m_leftSelectPropIndex != 0 &&
                     !this.CheckCanRefine(this.posEquip.m_attrAdv[index - 1].attradv_id, false)))
                {
                    isRefresh = true;
                }
                this.m_rightSelectPropIndex = index;
                this.m_rightSelectPTrans = gb.transform;
                // Moves the bg and btn2 highlight to the clicked row alone.
                for (int i = 0; i < this.m_rightPropertys.Count; i++)
                {
                    var temp = this.m_rightPropertys[i];
                    this.SetActive(GetTrans(temp, "bg"), temp == gb.transform);
                    this.SetActive(GetTrans(temp, "btn2"), temp == gb.transform);
                }

                if (isRefresh)
                {
                    this.RefreshLeftPro();
                }
                this.SetKaiShiBtn();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirror of IsRightClickProperty for 13-character names like "leftProperty2". It has no
        /// locked-row check because the left column never shows one.
        /// </summary>
        private bool IsLeftClickProperty(GameObject gb)
        {
            var name = gb.name;
            if (name.Length == 13 && name.Substring(0, 12).Equals("leftProperty"))
            {
                var index = int.Parse(name.Substring(12));
                if (index == this.m_leftSelectPropIndex)
                {
                    return true;
                }
                var isRefresh = false;
                if (this.m_rightSelectPropIndex == 0 ||
                    (this.m_rightSelectPropIndex != 0 &&
                     !this.CheckCanRefine(this.saveSelectEquip.m_attrAdv[index - 1].attradv_id)))
                {
                    isRefresh = true;
                }

                this.m_leftSelectPropIndex = index;
                this.m_leftSelectPTrans = gb.transform;
                for (int i = 0; i < this.m_leftPropertys.Count; i++)
                {
                    var temp = this.m_leftPropertys[i];
                    this.SetActive(GetTrans(temp, "bg"), temp == gb.transform);
                    this.SetActive(GetTrans(temp, "btn2"), temp == gb.transform);
                }

                if (isRefresh)
                {
                    this.RefreshRightPro();
                }
                this.SetKaiShiBtn();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The button is active only when both sides hold an index of 1 or more.
        /// </summary>
        private void SetKaiShiBtn()
        {
            SetGray(this.salebtn_kaishi,(this.m_leftSelectPropIndex > 0 && this.m_rightSelectPropIndex > 0)?false:true);
        }

        /// <summary>
        /// Converts both 1-based indices to attribute ids and sends the request. posEquip is
        /// snapshotted first, so the result panel can still show the right attribute as it was
        /// before the refine.
        /// </summary>
        private void ReqRefine()
        {
            if (this.m_leftSelectPropIndex <= 0 || this.m_rightSelectPropIndex <= 0)
            {
                WindowRoot.ShowTips(2003106);
                return;
            }

            var rightData = new tortador.EquipRefineInfo();
            rightData.equip = this.posEquip.m_equipID;
            rightData.propertyId = this.posEquip.m_attrAdv[this.m_rightSelectPropIndex - 1].attradv_id;

            var leftData = new tortador.EquipRefineInfo();
            leftData.equip = this.saveSelectEquip.m_equipID;
            leftData.propertyId = this.saveSelectEquip.m_attrAdv[this.m_leftSelectPropIndex - 1].attradv_id;
            var savePosEquip = new EquipData(this.posEquip);
            EquipSys.Instance.ReqEquipRefine(posEquip, SelectEquip, rightData, leftData,
                delegate(tortador.SCPackage msg){
                    // The indices are not cleared until okbtn or close, so ShowFinish reads the
                    // same selections used for the request.
                    StartCoroutine(this.ShowFinish(savePosEquip, this.saveSelectEquip));
                });
        }

        /// <summary>
        /// Shows the panel with its content hidden, replays the effect, waits one second, then
        /// shows the old right attribute as nowAttr and the left attribute as newAttr.
        /// </summary>
        private IEnumerator ShowFinish(EquipData savePosEquip, EquipData saveSelectEquip)
        {
            var ui_root = GetTrans(this.jinglianFinish, "ui_root");
            this.SetActive(this.jinglianFinish, true);
            this.SetActive(ui_root, false);
            // Deactivating and then reactivating the effect object restarts it when it was still
            // active.
            this.SetActive(this.fx_jinglianwangcheng, false);

            this.SetActive(this.fx_jinglianwangcheng, true);
            yield return new WaitForSeconds(1);
            this.SetActive(ui_root, true);
            this.SetLabel(this.nowAttr, this.GetAttrAdvText(savePosEquip.m_attrAdv[this.m_rightSelectPropIndex-1], true, true));
            this.SetLabel(this.newAttr, this.GetAttrAdvText(saveSelectEquip.m_attrAdv[this.m_leftSelectPropIndex-1], true, true));
            var offset = savePosEquip.m_attrAdv[this.m_rightSelectPropIndex - 1].attradv_score;
            var offset1 = saveSelectEquip.m_attrAdv[this.m_leftSelectPropIndex - 1].attradv_score;
            // Right score 150 and left 120 shows DownIcon with 30; 120 against 150 shows upIcon
            // with 30; equal scores show upIcon with 0.
            var tempOffset = Mathf.Abs(offset - offset1);
            SetActive(GetTrans(zhanlitisheng, "offsetNumDown"), offset > offset1);
            SetActive(GetTrans(zhanlitisheng, "DownIcon"), offset > offset1);
            SetActive(GetTrans(zhanlitisheng, "offsetNum"), offset <= offset1);
            SetActive(GetTrans(zhanlitisheng, "upIcon"), offset <= offset1);
            SetLabel(GetTrans(zhanlitisheng, "offsetNumDown"),tempOffset);
            SetLabel(GetTrans(zhanlitisheng, "offsetNum"),tempOffset);
        }

        /// <summary>
        /// Known buttons are handled by name first, and then every click is also offered to the row
        /// handlers. Those return false for names that do not match the row patterns, so the order
        /// between them is only a shortcut.
        /// </summary>
        protected override void HandleWidgetClick(GameObject gb)
        {
            base.HandleWidgetClick(gb);
            if (gb == null)
            {
                return;
            }

            switch (gb.name)
            {
                case "closebtn":
                    this.InitWindow(false);
                    break;
                case "salebtn_kaishi":
                    this.ReqRefine();
                    break;
                case "okbtn":
                    this.HandleBtnOk();
                    break;
            }

            if (this.IsRightClickProperty(gb))
            {
                return;
            }

            if (this.IsLeftClickProperty(gb))
            {
                return;
            }
        }

        /// <summary>
        /// Raises the combat-value event, hides the panel, clears both selections and rebuilds both
        /// columns from current data before raising WeaponChange.
        /// </summary>
        private void HandleBtnOk()
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange,
                        CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.NewEquipSys);
            this.SetActive(this.jinglianFinish, false);
            this.m_rightSelectPropIndex = 0;
            this.m_rightSelectPTrans = null;
            this.m_leftSelectPropIndex = 0;
            this.m_leftSelectPTrans = null;
            this.InitWindowDetail();

            EventSys.Instance.AddEvent(EEventType.WeaponChange, null);
        }

        /// <summary>
        /// Builds colour-tagged text for one attribute and returns "" when attrAdv is null or no
        /// table entry is found. A non-zero buffid shows the buff's remark; otherwise the positive
        /// stat values are joined. showLevel adds a "[level + text]" prefix after the colour.
        /// </summary>
        public string GetAttrAdvText(tortador.AttrAdv attrAdv, bool showEm = true, bool showLevel = false,
            bool isGrey = false)
        {
            var temp = "";
            if (attrAdv != null)
            {
                // With id 0 or less and showEm set, placeholder text 2000554 is shown; with showEm
                // false, the id is looked up like any other.
                if (attrAdv.attradv_id <= 0 & showEm)
                {
                    temp = ((isGrey?"[88999e]":WindowRoot.GetQualityColorByQuality(0)) + temp + TextData.GetText(2000554));
                }
                else
                {
                    var table =
                        (zenrelin.ResEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResEquipInfoList>(attrAdv.attradv_id);
                    if (table != null)
                    {
                        var colorStr = (isGrey ? "[88999e]" : WindowRoot.GetQualityColorByQuality(table.quality));
                        if (table.buffid != 0)
                        {
                            var buffTable = (zenrelin.ResBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResBuffList>(table.buffid);
                            // If the buff entry is missing, the text stays "" even though the
                            // equip entry exists.
                            if (buffTable != null)
                            {
                                temp = buffTable.remark;
                                if (showLevel)
                                {
                                    temp = colorStr + "[" + table.level + TextData.GetText(2003105) + "]" + temp;
                                }
                                else
                                {
                                    temp = colorStr + temp;
                                }
                            }
                        }
                        else
                        {
                            // With hp 100, attack 0 and crit 5, the result is text 2306 + "+100" +
                            // text 2313 + "+5"; zero stats are skipped.
                            this.GetAvatarAttrText(ref temp, 2306, attrAdv.attradv_hp);
                            this.GetAvatarAttrText(ref temp, 2307, attrAdv.attradv_attack);
                            this.GetAvatarAttrText(ref temp, 2309, attrAdv.attradv_defense);
                            this.GetAvatarAttrText(ref temp, 2310, attrAdv.attradv_magicDefense);
                            this.GetAvatarAttrText(ref temp, 2313, attrAdv.attradv_crit);
                            this.GetAvatarAttrText(ref temp, 2311, attrAdv.attradv_hit);
                            this.GetAvatarAttrText(ref temp, 2312, attrAdv.attradv_dodge);
                            if (showLevel)
                            {
                                temp = colorStr + "[" + table.level + TextData.GetText(2003105) + "]" + temp;
                            }
                            else
                            {
                                temp = colorStr + temp;
                            }
                        }
                    }
                }
            }
            return temp;
        }

        /// <summary>
        /// Appends the label and "+value" only for values above 0, so zero and negative stats add
        /// nothing.
        /// </summary>
        private void GetAvatarAttrText(ref string str, int attrTextID, int num)
        {
            if (num > 0)
            {
                str = str + TextData.GetText(attrTextID) + "+" + num;
            }
        }

        /// <summary>
        /// Finds the smallest multiple of RedRefineStart (1 to 5 times) above star. If
        /// RedRefineStart were 3 and star 7, i = 3 gives 9, formatted into text 2000508 with "9"
        /// and "1". At star 5 × RedRefineStart or higher, only the colour tag is returned.
        /// </summary>
        private string GetUnActivedAdAttr(int star)
        {
            var str = "[a1a1a1]";
            for (var i = 1; i <= 5; i++)
            {
                if (star < i*EquipSys.Instance.RedRefineStart)
                {
                    str = str + TextData.GetText(2000508, (i*EquipSys.Instance.RedRefineStart).ToString(), "1");
                    break;
                }
            }
            return str;
        }
    }
