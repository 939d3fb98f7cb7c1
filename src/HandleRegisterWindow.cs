/*
 * Runs the account registration and guest binding window. The open state picks the panel: 0 shows
 * the register panel, 1 the bind panel, and any other value closes the window again. The name and
 * password inputs of both panels write into the same three fields, so either button validates
 * whatever was last typed. Registering shows the wait window and calls the SDK's Register, while
 * binding calls BindGuestAccount, and each runs only after checkUserNameLegal passes.
 */
using System;
using zenrelin;
using UnityEngine;

/// <summary>
/// 注册窗口
/// </summary>
public class HandleRegisterWindow : WindowRoot
{
    //字符串之间不能有空格
    private string m_userName;

    /// <summary>
    /// Filled by the firstPassWord input of either panel, and the password passed to the SDK.
    /// </summary>
    private string m_firstPwd;

    /// <summary>
    /// Filled by the secPassWord input; it is only compared with m_firstPwd and is not sent.
    /// </summary>
    private string m_secPwd;

    public override void InitWindow ( bool open = true, int state = 0 )
    {
        InitCamera( open, false );
        base.InitWindow( open, state );

        if ( open )
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow ()
    {
        base.CreateWindow();

        var bondRoot = GetTrans( "bond_root" );
        var registerRoot = GetTrans("register_root");

       
               
        
        // Both panels' fields are wired to the same setters, so values typed in one panel stay in
        // effect after switching to the other.
        AddInputChangeDelegate(GetTrans(registerRoot, "UserName"),(str) => {m_userName = str;});
        AddInputChangeDelegate(GetTrans(registerRoot, "firstPassWord"),(str) => {m_firstPwd = str;});
        AddInputChangeDelegate(GetTrans(registerRoot, "secPassWord"),(str) => {m_secPwd = str;});
        AddInputChangeDelegate(GetTrans(bondRoot, "UserName"),(str) => {m_userName = str;});
        AddInputChangeDelegate(GetTrans(bondRoot, "firstPassWord"),(str) => {m_firstPwd = str;});
        AddInputChangeDelegate(GetTrans(bondRoot, "secPassWord"),(str) => {m_secPwd = str;});
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        string name = gb.name;

        switch (name)
        {
            case "registerBtn":
                HandleRegisterBtn();
                break;
            case "bindAccBtn":
                HandleBindAccBtn();
                break;
            case "closeBtn":
                // Closing goes through InitWindow(false, 0).
                InitWindow(false, 0);
                break;
        }
    }

    void InitWindowDetail()
    {
        var bondRoot = GetTrans("bond_root");
        var registerRoot = GetTrans("register_root");
        
        // 0 shows registration and 1 shows binding; any other value closes the window right after
        // it opens.
        switch (m_selfOpenState)
        {
            case 0:
                SetActive(bondRoot, false);
                SetActive(registerRoot, true);
                break;
            case 1:
                SetActive(bondRoot, true);
                SetActive(registerRoot, false);
                break;
            default:
                InitWindow(false, 0);
                break;
        }
    }

    void HandleRegisterBtn()
    {
        if (checkUserNameLegal())
        {
            if ( string.IsNullOrEmpty( m_firstPwd ) || m_firstPwd.Contains( " " ) )
            {
                // This tip stops the call below; Register does not run with this password.
                ShowTips( 120007 );
                return;
            }
            // The wait window is shown before the SDK call and is not hidden in this class.
            TortaDorWindowMgr.Instance.SetWindowStatus( TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true );
            LantaVexSDKSys.Register(m_userName, m_firstPwd, "");
        }
    }

    void HandleBindAccBtn()
    {
        if (checkUserNameLegal())
        {
            LantaVexSDKSys.BindGuestAccount(m_userName, m_firstPwd, "");
        }   
    }

    /// <summary>
    /// Checks run in order and stop at the first failure with its tip: empty name, length outside 3
    /// to 18, both passwords empty, passwords differing, then name characters. One empty and one
    /// filled password, such as "" and "abc", passes the third check and fails on the mismatch.
    /// </summary>
    bool checkUserNameLegal()
    {
        if (string.IsNullOrEmpty(m_userName))
        {
            ShowTips(TextData.GetText(1141));
            return false;
        }
        if (m_userName.Length > 18 || m_userName.Length < 3)
        {
            ShowTips( TextData.GetText( 1138 ) );
            return false;
        }
        if ( string.IsNullOrEmpty( m_firstPwd ) && string.IsNullOrEmpty( m_secPwd ) )
        {
            ShowTips(TextData.GetText( 120007 ) );
            return false;
        }
        if (m_firstPwd != m_secPwd)
        {
            ShowTips(TextData.GetText( 120006 ) );
            return false;
        }
        if (!isLegalCharacters(m_userName))
        {
            ShowTips(TextData.GetText(11));
            return false;
        }

        return true;
    }

    bool isLegalCharacters(string strLegal)
    {
        // The input is lowercased first, so capitals pass as letters. Allowed codes are a to z (97
        // to 122), digits (48 to 57), and 45, 46, 64 and 95, which are -, ., @ and _. For example,
        // "Ab_1" passes and "a b" fails on the space (32).
        char[] intputData = strLegal.ToLower().ToCharArray();
        for (int i = 0; i < strLegal.Length; ++i)
        {
            try
            {
                // Convert.ToInt16 throws for characters above 32767, and the catch turns that into
                // false.
                int iCharCode = System.Convert.ToInt16(intputData[i]);
                if (iCharCode < 97 || iCharCode > 122)
                {
                    //0~9
                    if (iCharCode < 48 || iCharCode > 57)
                    {
                        //不是具体的几个符号
                        if (iCharCode != 45 && iCharCode != 46 && iCharCode != 64 && iCharCode != 95)
                        {
                            return false;
                        }
                    }
                }                
            }
            catch (Exception)
            {
                return false;
            }
        }
        return true;
    }
}
