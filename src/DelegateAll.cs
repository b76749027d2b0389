/*
 * Shared enums and delegate signatures: function and parameter codes, response and connection
 * kinds, and callbacks that get or set an RF address, return a path to a node, report a selection
 * change or pass a software version.
 */
using System;

namespace wMBus_Util
{
    /// <summary>
    /// Values are explicit, so reordering members keeps each number; TypePrm leaves gaps between 7
    /// and 17.
    /// </summary>
    public enum TypeFunc
    {
        fChangeMode = 100,
        fSetTransit = 101,
        fSendToHost = 102,
        fReadPrm = 3,
        fReadEX = 4,
        fOffProtect = 31,
        fOnProtect = 32
    }

    public enum TypeResponse
    {
        trOk = 0,
        trNoResp,
        trBadResp
    };

    public enum TypeCon
    {
        typeConNull = 0,
        typeConSerial,
        typeConTCP,
        typeConSSDU
    };

   public enum TypePrm
    {
        tpMain = 0,
        tpHostPrm = 1,
        tpNode = 2,
        tpEndPoint = 3,
        tpRSSI = 4,
        tpMinRSSI = 5,
        tpWMNode = 6,
        tpOldWmTimeout = 7,

        tpDevID=17,
        tpSN=18,
        tpSoftVer=20,
        tpNetAdr=21,
        tpPortCfg=23
    };


    public delegate int DGetAdrRF();

    public delegate MPathToNode DGetPathToNode();

    public delegate void DSelectedIndexChange(object sender,
                            EventArgs e);

    public delegate void DSetAdrRF(int adr);

    public delegate void DSetSoftVer(float soft_ver);
}
