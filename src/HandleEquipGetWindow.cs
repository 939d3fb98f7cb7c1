/*
 * Shows a reward popup for a card id read from the UI temp data pool. CreateWindow caches the
 * child transforms once and tints the item's first particle effect; each opening through
 * InitWindow plays a sound and fills in the icon, name, star text and item view. Two specific ids
 * are read from the general items table and hide the combat panel; any other id is read as an
 * equipment config, and its score is shown beside a fire effect stretched to fit. The confirm
 * button closes the popup and raises ReturnToLotteryResult.
 */
using tortador;
using UnityEngine;
using zenrelin;

public class HandleEquipGetWindow : WindowRoot {
    Transform equipIcon;
    Transform equipname;
    Transform equipFight;
    Transform equipItem;
    Transform equipStar;

    public override void InitWindow(bool open = true, int state = 0) {
        InitCamera(open);
        base.InitWindow(open, state);
        if(open) {
            // Details are only filled when opening; closing leaves the widgets as they were.
            InitWindowDetial();
        }
    }

    protected override void CreateWindow() {
        base.CreateWindow();
        InitTransform();
        SetEquipItemFxColor(equipItem);
    }

    void InitWindowDetial() {
        PlayFxSound();
        int id = (int)UITempDataPool.GetData(EnumUITempData.ETD_GetCardID);
        ResItem item = null;
        // These two ids are looked up in the items table and have no combat score, so the combat
        // panel is hidden.
        if(id == 850400 || id == 850410) {
            item = ResourceSys.Instance.GetEntry<ResItemsList>(id) as ResItem;
            SetActive(equipFight, false);
        } else {
            item = EquipSys.GetEquipConfig(id);
            SetActive(equipFight, true);
            // The score comes from a new EquipData built from the config's ID, not from an owned
            // piece.
            EquipData tmp = new EquipData(item.ID);
            SetLabel(GetTrans(equipFight, "value"), tmp.m_score);
            SetFireFxOnCombatValue();
        }

        SetSprite(equipIcon, item.icon);
        SetLabel(equipname, item.name);
        InitToolShowItem(equipItem, item, false);
        SetLabel(equipStar, WindowRoot.GetEquipStarText(item.star));
    }
    protected override void HandleWidgetClick(GameObject gb) {
        string _name = gb.name;
        if(_name == "bg") {
            return;
        } else if(_name == "btn_certain") {
            InitWindow(false);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.ReturnToLotteryResult, null, null);
        }
    }

    void SetEquipItemFxColor(Transform trans) {
        // The true argument includes inactive children, so the effect is found even while hidden.
        ParticleSystem[] particleSystems = trans.GetComponentsInChildren<ParticleSystem>(true);
        if(particleSystems != null && particleSystems.Length >= 1) {
            // Only the first particle system found is tinted. Unity's renderer.material gives this
            // renderer its own material instance, so other users of the shared material keep their
            // colour.
            ParticleSystem particle = trans.GetComponentsInChildren<ParticleSystem>(true)[0];
            Color color = new Color(1f, 0.7176471f, 0.16862746f);
            particle.renderer.material.SetColor("_TintColor", color);
        }
    }
    void PlayFxSound() {
        PlayUISound(EnumUISounds.ES_SkillUp);
    }

    void InitTransform() {
        // The icon and star label are looked up under "equipItem", and the name label under
        // "name".
        equipIcon = GetTrans(GetTrans("equipItem"), "icon");
        equipname = GetTrans(GetTrans("name"), "label");
        equipFight = GetTrans("zdl_root");
        equipItem = GetTrans("equipItem");
        equipStar = GetTrans(GetTrans("equipItem"), "label_star");
    }

    void SetFireFxOnCombatValue() {
        Transform fx = GetTrans("fx_ui_zhanli");
        int zdlWidth = GetTrans("zdl").GetComponent<UISprite>().width;
        int valueWidth = GetTrans("value").GetComponent<UILabel>().width;
        float fireX = 86;
        // Scale is the combined width of the title sprite and the value label divided by 86; for
        // example, widths 60 and 112 give 172 / 86 = 2.
        float scale = (zdlWidth + valueWidth) / fireX;
        fx.localScale = new Vector3(scale, 0, 0);
    }
}
