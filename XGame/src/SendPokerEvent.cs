/*
 * Pairs one TxPokerInfo with a delay in seconds as a small value-type event.
 */
using UnityEngine;

public struct SendPokerEvent
{
    public TxPokerInfo Poker;
    public float Delay;

    public SendPokerEvent(TxPokerInfo poker, float delay)
    {
        this = new SendPokerEvent();
        this.Delay = delay;
        this.Poker = poker;
    }
}
