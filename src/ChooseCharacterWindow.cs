/*
 * Drives the character creation screen. Picking one of four head slots loads that character's
 * model, points a depth-of-field effect at it and fills the description panel. Three country icons
 * and two arrows pick a country, which is mapped to a separate code. CreateWindow caches widgets,
 * filters name input, hooks the random-name callback and picks an initial country; InitWindow then
 * selects character 1 on every open and unloads the random-name tables on close. Clicks all route
 * through HandleWidgetClick by widget name. The enter button sends the name label's text and the
 * mapped country code with the CreateCharacter event.
 */
using System;
using System.Collections;
using zenrelin;
using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// the window use to choose character 
/// </summary>
public class ChooseCharacterWindow : WindowRoot
{
    #region load
    public Action<string> m_dmEnterScene = null;

    /// <summary>
    /// Points at RandChrName once CreateWindow runs, and is passed with the RandChrName event type
    /// by CreateWindow, by each head click and by the dice button.
    /// </summary>
    public Action<string> m_dmRandChrName;

    public Action m_dmChooseChr;

   

    /// <summary>
    /// Highlight effect that OnHeadClicked reparents under the selected head item.
    /// </summary>
    Transform m_headEffect;

    /// <summary>
    /// Highlight effect that SelectCountry moves under the selected country icon, offset by (2, 2,
    /// 0).
    /// </summary>
    Transform m_countryEffect;


    UILabel m_chrNameLabel;
    UIInput m_chrNameInput;

    /// <summary>
    /// 角色描述信息
    /// </summary>
    Transform m_describes;

    /// <summary>
    /// 角色描述图标
    /// </summary>
    Transform m_describeIcon;

    const string m_maleName = "label_xingnan";

    const string m_femaleName = "label_creat_nv";

    /// <summary>
    /// Number of head items, named item1 to item4, that OnHeadClicked walks to set the highlight.
    /// </summary>
    const int MaxChrType = 4;


    /// <summary>
    /// On open, InitWindowDetail runs before OnHeadClicked(1) so any disabled heads are hidden
    /// first; head 1 is not among those DisableCreate is called with, so the default selection
    /// stays available.
    /// </summary>
    public override void InitWindow( bool open = true, int state = 0 )
    {
        InitCamera( open );

        base.InitWindow( open , state);


        //load
        if ( open )
        {
            InitWindowDetail();
            OnHeadClicked(1);
        }
        else
        {
            // Closing unloads both random-name tables from the resource system.
            ResourceSys.Instance.RemoveTable<ResRandomNameList>();
            ResourceSys.Instance.RemoveTable<ResRandomNameRuleList>();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_describes = GetTrans( "describes" );

        m_describeIcon = GetTrans( "describeIcon" );

        m_headEffect = GetTrans( "fx_ui_hero01" );
        // The head and country effects are switched on once here and afterwards are only moved
        // between parents.
        SetActive(m_headEffect, true);

        m_countryEffect = GetTrans("fx_ui_hero02");
        SetActive(m_countryEffect, true);

        m_chrNameLabel = GetTrans( "label_name" ).GetComponent<UILabel>();
        m_chrNameInput = GetTrans( "input_name" ).GetComponent<UIInput>();
        

        // Typed newlines, spaces and tabs are rejected by returning '\0', and every other
        // character is kept, so whitespace cannot be typed into the name.
        m_chrNameInput.onValidate = ( textold , charIndex , addChar ) =>
            {
                switch ( addChar )
                {
                    case '\n':
                    case ' ':
                    case '\t' :
                        return '\0';
                    
                    default:
                        return addChar;
                }
            };


        m_dmRandChrName = RandChrName;

        // Same call the dice button and each head click make, so the RandChrName callback is in
        // play as soon as the window is built.
        GameRoot.GetGameSystem<EventSys>().AddEvent( EEventType.RandChrName , m_dmRandChrName , null );

        // The country is chosen here rather than in InitWindow, so the selection carries over when
        // the same window instance is reopened.
        InitCountry();
    }

    /// <summary>
    /// 初始化国家
    /// </summary>
    private void InitCountry()
    {
        // A nonzero recommended country is passed straight to SelectCountry; zero falls back to a
        // random pick.
        int recommendCountry = CCountrySys.Instance.GetRecommendCountry();
        if (recommendCountry != 0)
        {
            SelectCountry(recommendCountry);
        }
        else
        {
            // The int overload of Random.Range excludes the upper bound, so this yields 1, 2 or 3,
            // matching the three country icons.
            int rndCountry = UnityEngine.Random.Range(1, 4);
            SelectCountry(rndCountry);
        }
    }

    void InitWindowDetail()
    {
        // When IsOverSeaSmallIOSPrePublish reports true, heads 2 to 4 are disabled, leaving only
        // head 1, which InitWindow selects next.
        bool disableSmallIOS = LocalSys.Instance.IsOverSeaSmallIOSPrePublish();
        if (disableSmallIOS)
        {
            DisableCreate(2);
        }
        if (disableSmallIOS)
        {
            DisableCreate(3);
        }
        if (disableSmallIOS)
        {
            DisableCreate(4);
        }
    }

    /// <summary>
    /// 禁掉角色
    /// </summary>
    private void DisableCreate(int index)
    {
        // Items follow the pattern itemN under the head node; for example, index 3 gives item3.
        string itemStr = "item" + index;
        Transform item = GetTrans(GetTrans("head"), itemStr);
        SetActive(item, false);
        Transform bg = GetTrans(item, "bg2");
        Transform bg3 = GetTrans(item, "bg3");
        Transform ico = GetTrans(item, "ico");
        SetGray(bg, true);
        SetGray(bg3, true);
        SetGray(ico, true);
        // With the collider off, clicks on this head no longer reach HandleWidgetClick.
        item.GetComponent<BoxCollider>().enabled = false;
    }

    protected override  void HandleWidgetClick( GameObject go )
    {
        if (!CheckBtnCanClick(go))
        {
            return;
        }
        base.HandleWidgetClick( go );

        string name = go.name;
        switch (name)
        {
            case "ico_dice":
                OnBtnDiceClicked();
                break;
            case "btn_enter":
                OnBtnEnterClicked();
                break;
            case  "btn_dof_mingrui":
                OnDofMingruiClicked();
                break;
            case "CountryList":
                StartCoroutine(WaitCountryListClicked());
                break;
            case "arrows1":
                // Arrows step the display index by one, and SelectCountry wraps it, so 3 + 1
                // becomes 1 and 1 - 1 becomes 3.
                SelectCountry(this.m_selectCountryIndex + 1);
                break;
            case "arrows2":
                SelectCountry(this.m_selectCountryIndex - 1);
                break;
            case "Country_ico1":
                SelectCountry(1);
                break;
            case "Country_ico2":
                SelectCountry(2);
                break;
            case "Country_ico3":
                SelectCountry(3);
                break;

            default:
                // Any other clicked name is treated as a head item: Substring(4) strips the item
                // prefix, so item2 gives index 2.
                int index = int.Parse(go.name.Substring(4));
                OnHeadClicked(index);
                break;
                
        }

    }

    void OnDofMingruiClicked()
    {
        // Toggles the depth-of-field component that DofSetup attached to the hero camera; its
        // button is shown only in the Windows editor.
        m_dof_mingrui.enabled = ! m_dof_mingrui.enabled;
       
        
    }

    /// <summary>
    /// Country code sent with CreateCharacter. SelectCountry derives it from the display index, and
    /// it differs from that index.
    /// </summary>
    int m_country = 0;

    #region Slider DOF
    UISlider dofSlider = null;//改变整体场景景深

    void SliderDOFSetup()
    {
        if (dofSlider == null)
        {
            Transform tran = GetTrans("Slider DOF");
            dofSlider = tran.GetComponent<UISlider>();

        }

        // EventDelegate.Set replaces the slider's onChange list, so calling this on every head
        // click still leaves OnZero registered once.
        EventDelegate.Set(dofSlider.onChange, OnZero);
    }
    #endregion

    GameObject fxCameraGO;
    void fxCameraSetup( Transform heroCamera)
    {
        Transform prefabFXRoot = this.GetTrans("heroPrefabRoot");
        Transform fxTrans = GetTrans(prefabFXRoot, "fx");
        if (fxTrans == null)
        {
            return;
        }

        // The fx node is given a layer from getUnusedLayer so the copied camera can render it
        // alone through its culling mask.
        SetLayer(fxTrans, TortaDorWindowMgr.Instance.getUnusedLayer(3, fxTrans,null));

        if (fxCameraGO != null)
        {
            //如果这个fx摄像机已经存在, 删掉
            GameObject.Destroy(fxCameraGO);
        }

        //下面一段话的内容是建立一个摄像机,专用来显示fx;摄像机位置,旋转角度,来源于对英雄显示摄像机进行一个复制
        fxCameraGO = GameObject.Instantiate(heroCamera.gameObject, heroCamera.position, heroCamera.rotation);
                
        // The copy shares the hero camera's parent so it moves with the same rig.
        fxCameraGO.transform.parent= heroCamera.parent;

        //不共存于黑白摄像机中
        fxCameraGO.GetComponent<DepthOfField>().enabled = false;

        //fx摄像机属性设置
        Camera fxCamera = fxCameraGO.GetComponent<Camera>();
        // The culling mask holds only the fx layer, and Depth clearing keeps the hero camera's
        // image, so the copy draws the effects on top without depth of field.
        fxCamera.cullingMask=(1 << fxTrans.gameObject.layer);
        fxCamera.clearFlags = CameraClearFlags.Depth;    
    }
    

    void OnZero()
    {
        // Values under 0.05 are lifted to 0.1, the collider is widened to 80 and the sprite is
        // shown, so the aperture never falls toward zero.
        if (dofSlider.value < 0.05f)
        {
            dofSlider.value =0.1f;
            Vector3 tempSize = dofSlider.GetComponent<BoxCollider>().size;
            tempSize.x = 80f;
            dofSlider.GetComponent<BoxCollider>().size = tempSize;
            dofSlider.GetComponent<UISprite>().enabled = true;
        }

        // Aperture is the slider value times 8; for example, 0.4 gives 3.2, the default DofSetup
        // assigns. The child label shows the result.
        m_dof_mingrui.aperture = dofSlider.value * 8;
        dofSlider.GetComponentInChildren<UILabel>().text = m_dof_mingrui.aperture.ToString();
    }

    /// <summary>
    /// Assigned by DofSetup, which runs on every head click, including the one InitWindow makes on
    /// open, so the toggle and slider handlers find it set.
    /// </summary>
    DepthOfField m_dof_mingrui;
    

    void OnHeadClicked( int type )
    {
        // Only bg2 marks the selection: it is shown on the chosen item and hidden on the rest.
        for (int i = 1; i <= MaxChrType; ++i)
        {
            string itemStr = "item" + i;
            Transform item = GetTrans( GetTrans( "head" ), itemStr );
            Transform bg = GetTrans( item, "bg2" );
            Transform bg3 = GetTrans( item, "bg3" );
            Transform ico = GetTrans( item, "ico" );
            if (i == type)
            {
                SetActive(bg, true);                
            }
            else
            {
                SetActive(bg, false);
            }
        }
        // Local position and scale are reset after reparenting so the effect sits centred on the
        // new head.
        m_headEffect.parent = GetTrans("item" + type);
        m_headEffect.localPosition = Vector3.zero;
        m_headEffect.localScale = Vector3.one;

       CharacterData characterInfo = AuthCharacter.Instance.GetCharacterData(type);
       // Stores the chosen entry as the current CharacterData on AuthCharacter.
       AuthCharacter.Instance.CharacterData = characterInfo;

        // Loads the selected model at a fixed position, using the entry's rotation time and start
        // and end Y.
        InitPlayerPrefab(characterInfo.m_showModel, new Vector3(-70f, 240f, -3779.0f), rotationTime: characterInfo.m_rotationTime, distFactor: 1.454543f, startY: characterInfo.m_startY, endY: characterInfo.m_endY);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RandChrName, m_dmRandChrName, null);

        // Runs after the model call and looks up the Player node under heroPrefabRoot as the focus
        // parent.
        DofSetup( type );

        UpdateDescribes( characterInfo , type );
        
    }

    
    /// <summary>
    /// 该函数是用来考虑:不同模型调用的fxCamera的显示效果
    /// </summary>
    private void DofSetup( int type )
    {
        Transform heroPrefabRoot = this.GetTrans( "heroPrefabRoot" );
        Transform heroPlayer = this.GetTrans( heroPrefabRoot , "Player" );
        Transform focus = GetTrans( heroPlayer,"focus");

        // If the model has no focus child, one is created at a fixed local offset so the
        // depth-of-field effect always has a target.
        if (focus == null)
        {
            GameObject tempGo =new  GameObject();
            focus = tempGo.transform;
            focus.transform.parent=heroPlayer;            
            focus.transform.localPosition = new Vector3(0.166f, 1.475f, 0.054f);
            focus.name = "focus";
        }

        Transform heroCamera = GetTrans( "heroCamera" );
        GetTrans( "bg_panel" ).gameObject.layer = heroPlayer.gameObject.layer;

        Transform dofSlider = GetTrans( "Slider DOF" );
        dofSlider.gameObject.SetActive( false );



        Transform dofBtn = GetTrans( "btn_dof_mingrui" );
        dofBtn.gameObject.SetActive( false );

        // The slider and the toggle button are hidden by default and are shown only in the Windows
        // editor.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            dofBtn.gameObject.SetActive( true );
            dofSlider.gameObject.SetActive( true );

        }

        //设置摄像机盛与场景的景深效果 .

        m_dof_mingrui = TortaDorTools.GetOrAddComponent<DepthOfField>( heroCamera.gameObject );
        m_dof_mingrui.focus = focus.transform;
        // Aperture defaults to 3.2 and is lowered to 2.4 for head 4. The effect starts enabled,
        // and the memory and platform checks below may turn it off.
        m_dof_mingrui.aperture = 3.2f;
        m_dof_mingrui.downsampleFactor = 2;
        m_dof_mingrui.enabled = true;

        if (type == 4)
        {
            m_dof_mingrui.aperture = 2.4f;
        }

        // systemMemorySize is in megabytes, so devices under 1200 MB run without depth of field.
        if (SystemInfo.systemMemorySize < 1200)
        {
            m_dof_mingrui.enabled = false;
        }

        // On iPhone and in the Windows editor, an extra camera is built to draw the fx layer. On
        // Android, a zero value for constant 501078 disables the effect, and the hero camera
        // clears to solid black.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.WindowsEditor)
        {
            fxCameraSetup( heroCamera );
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if ((int)ConstantsData.GetValue(501078) == 0)
            {
                m_dof_mingrui.enabled = false;
            }

            heroCamera.GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
            heroCamera.GetComponent<Camera>().backgroundColor = Color.black;
        }
        
        //DOF setup
        SliderDOFSetup();
    }

    private void UpdateDescribes( CharacterData data , int type )
    {
        Transform weapon = TortaDorUITools.GetTrans( m_describes , "weapon" );
        Transform feature = TortaDorUITools.GetTrans( m_describes , "feature" );
        Transform diff = TortaDorUITools.GetTrans( m_describes , "diffculty" );
        

        // The [i] prefix is NGUI markup that sets each description text in italics.
        SetLabel(TortaDorUITools.GetTrans( weapon , "label" ),"[i]"+data.m_weapon);
        SetLabel(TortaDorUITools.GetTrans( feature , "label" ),"[i]"+data.m_feature);
        SetLabel(TortaDorUITools.GetTrans( diff , "label" ),"[i]"+data.m_diffculty);

        UISprite ico1 = TortaDorUITools.GetTrans(m_describeIcon, "ico1").GetComponent<UISprite>();
        ico1.spriteName = data.m_describeIcon;

        // The couplet sprite name ends with the head index; for example, head 2 uses
        // ico_creat_couplet2.
        GetTrans("describe").GetComponent<UISprite>().spriteName = "ico_creat_couplet" + type;

    }


    /// <summary>
    /// Makes the same RandChrName event call as CreateWindow and each head click.
    /// </summary>
    void OnBtnDiceClicked()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RandChrName, m_dmRandChrName, null);
    }

    void OnBtnEnterClicked()
    {
        // Sends the label's text rather than the input's value, together with the mapped country
        // code; RandChrName and SetChrName are the writers of that label here.
        GameRoot.GetGameSystem<EventSys>().AddEvent( EEventType.CreateCharacter, m_chrNameLabel.text, m_country); 
    }


    private void RandChrName(string chrName)
    {

        // The name is lowercased, and only the first two-character pair of a backslash followed by
        // n is cut out. For example, Ab, then that pair, then cd becomes abcd.
        chrName = chrName.ToLower();
        //去掉换行符
        int index = chrName.IndexOf("\\n");
        if (index >= 0)
        {
            chrName = chrName.Remove(index, 2);
        }


        // The same text goes to the input's default text, to the label that enter reads, and to
        // the input's value.
        m_chrNameInput.defaultText = chrName;

        m_chrNameLabel.text = chrName;

        m_chrNameInput.value = chrName;
    }

    public void SetChrName(string chrName)
    {
        m_chrNameLabel.text = chrName;
    }

    IEnumerator WaitCountryListClicked()
    {
        // Positioning is deferred to the end of the frame. The popup is then placed at the list's
        // local y plus its sprite height; for example, y -100 and height 240 give 140.
        yield return new WaitForEndOfFrame();
        Transform ctryTrs = GetTrans("CountryList");
        float height = ctryTrs.GetComponent<UISprite>().height;
        TortaDorUITools.SetPopupPos(this.transform, ctryTrs.localPosition.y + height);
    }

    /// <summary>
    /// Display index, 1 to 3, of the highlighted icon; the arrows step from it.
    /// </summary>
    int m_selectCountryIndex;
    /// <summary>
    /// 选择国家
    /// </summary>
    private void SelectCountry(int index)
    {
        // Wraps out-of-range indices: 4 becomes 1 and 0 becomes 3.
        index = index > 3 ? 1 : index;
        index = index < 1 ? 3 : index;
        // Maps the display index to a country code: 1 gives 3, 2 gives 1 and 3 gives 2.
        if (1 == index)
        {
            m_country =3;
        }
        else if (2 == index)
        {
            m_country = 1;
        }
        else
        {
            m_country = 2;
        }

        Transform country = GetTrans("Country");
        for (int i = 1; i < 4; i++)
        {
            bool isSelectd = (i == index);
            SetActive(GetTrans(GetTrans(country, "Country_ico" + i), "ico_bg"), isSelectd);
            SetActive(GetTrans(country, "state" + i), isSelectd);
            // Every state label gets the same text, id 2000076 plus the country code; for example,
            // index 2 gives code 1 and id 2000077. Only the selected state node is shown.
            SetLabel(GetTrans(GetTrans(country, "state" + i), "label"), TextData.GetText(2000076 + m_country));
        }
        m_countryEffect.parent = GetTrans(country, "Country_ico" + index);
        m_countryEffect.localPosition = new Vector3(2, 2, 0);

        m_selectCountryIndex = index;
    }

    
    
 
    #endregion
}
