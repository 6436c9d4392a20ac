/*
 * Declares three pool inflation modes, valued 0, 1 and 2 by order.
 */
using UnityEngine;

namespace SG
{
    public enum PoolInflationType
    {
        INCREMENT,
        DOUBLE,
        SINGLE
    }
}
