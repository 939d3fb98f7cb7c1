// Stand-in of the game's servers: the role's equipment. A role has none worn or stored yet; its part of the
// player's info at login (INFO) is the empty equipment message, from which EquipSys fills every slot empty
// (the bag window reads the worn slots).
namespace GameServer
{
    public class EquipFeature : IFeature
    {
        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) => body.equipInfoRsp = new tortador.SCEquipInfoRsp());
        }
    }
}
