/*
 * Holds the latest network record of one teammate with its avatar resource and reports which parts
 * changed. The constructor and SetData replace the record and look up the avatar again; UpdateData
 * copies fields into the held record and returns a mask of eTEAM_UPDATE flags.
 */
using UnityEngine;
using zenrelin;

public class TeammateData
{
    public ResAvatar avatar;
    public tortador.TeamMember netData;//和客户端网络定义一致
   
    public TeammateData(tortador.TeamMember data)
    {
        SetData(data);
    }
    public void SetData(tortador.TeamMember data)
    {
        netData = data;
        // Because of the as cast, avatar is null when the entry found isn't a ResAvatar.
        avatar = ResourceSys.Instance.GetEntry<ResAvatarList>(data.avatar) as ResAvatar;
    }
    public uint UpdateData(tortador.TeamMember data)
    {
        // A result of 0 means no flagged field differed.
        uint  change = 0;
        if (netData.hp != data.hp)
        {
            // A negative hp on either side also raises alive, e.g. 50 to -1 gives alive and hp.
            if (netData.hp < 0 || data.hp < 0)
                change |= (uint)eTEAM_UPDATE.alive;
            netData.hp = data.hp;
            change |= (uint)eTEAM_UPDATE.hp;
        }
        if (netData.online != data.online)
        {
            netData.online = data.online;
            change |= (uint)eTEAM_UPDATE.linkStatus;
        }
        if (netData.level != data.level)
        {
            netData.level = data.level;
            change |= (uint)eTEAM_UPDATE.level;
        }
        if (netData.type != data.type)
        {
            netData.type = data.type;
            change |= (uint)eTEAM_UPDATE.typeStatus;
            // Switching to type 1 forces hp to 100 and flags hp.
            if (netData.type == 1 && netData.hp != 100)
            {
                netData.hp = 100;
                change |= (uint)eTEAM_UPDATE.hp;
            }
        }
        if (netData.scene_id != data.scene_id)
        {
            netData.scene_id = data.scene_id;
            // A scene change reports through typeStatus, and an avatar change below reports
            // through name.
            change |= (uint)eTEAM_UPDATE.typeStatus;
        }
        if (netData.name != data.name)
        {
            netData.name = data.name;
            change |= (uint)eTEAM_UPDATE.name;
        }
        if (netData.avatar != data.avatar)
        {
            netData.avatar = data.avatar;
            change |= (uint)eTEAM_UPDATE.name;
        }

        if (netData.isSafe != data.isSafe)
        {
            netData.isSafe = data.isSafe;
            change |= (uint)eTEAM_UPDATE.safeStatus;
        }
        if (netData.posx != data.posx || netData.posy != data.posy ||netData.posz != data.posz)
        {
            change |= (uint)eTEAM_UPDATE.posStatus;
        }
        if (netData.fight != data.fight)
        {
            netData.fight = data.fight;
            change |= (uint)eTEAM_UPDATE.fight;
        }

        // vip and position are copied on every call, and vip never raises a flag.
        netData.vip = data.vip;
        netData.posx = data.posx;
        netData.posy = data.posy;
        netData.posz = data.posz;
        return change;
    }
}
