
/*
 * Registers G2CSendDrawAdInfoMessage under its game message id so that
 * AdviseSystemHandler.G2CSendDrawAdInfoHandler handles it.
 */
using UnityEngine;

public class AdviseSystemMessagePool : IMessagePool {
    public void Register(XMessagePool pool)
	{
        pool.RegisterMessage<G2CSendDrawAdInfoMessage>((short)eGameMessageId.G2CSendDrawAdInfoMessage, AdviseSystemHandler.G2CSendDrawAdInfoHandler);
	}
}
