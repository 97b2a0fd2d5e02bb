using System.Collections.Generic;
using System.IO.Ports;

namespace Soldevan.SW_VerUp_APL.StickWriterAccess
{
    /// <summary>完了を通知するメソッドのデリゲート</summary>
    public delegate void CallBack(StickwriterResult result, List<byte[]> receiveData);
}
