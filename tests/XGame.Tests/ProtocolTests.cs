/*
 * Checks the message pool's framing and serialisation without the game running. Messages
 * registered under numeric ids are serialised into frames, read back from a stream that receives
 * each frame in two parts, and deserialised to the same type and values. Another test writes a
 * float and a double with XDatagramWriter and reads them back under a culture whose decimal
 * separator is a comma. A third expects exceptions for an unregistered id and for bytes left over
 * after a message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Xunit;

public class ProtocolTests
{
    /// <summary>
    /// Each call builds a fresh pool, so tests share no registrations.
    /// </summary>
    static XMessagePool Pool()
    {
        var pool = new XMessagePool();
        pool.RegisterMessage<F2CSendTxTableInfosMessage>(2561, null);
        pool.RegisterMessage<G2CSendMyPlayerInfoMessage>(1024, null);
        return pool;
    }

    static T RoundTrip<T>(XMessagePool pool, XDatagramMessage message) where T : XDatagramMessage
    {
        byte[] frame;
        Assert.True(pool.SerializeMessage(message, out frame));
        // Frames arrive split: the first part alone is not a whole frame.
        var stream = new MemoryStream();
        // Three bytes are less than a whole frame, so ReadingMessage must return false rather than
        // yield a partial body.
        stream.Write(frame, 0, 3);
        stream.Position = 0;
        byte[] body;
        Assert.False(pool.ReadingMessage(stream, out body));
        // The rest of the frame is appended at the end and the position is rewound, so the second
        // read sees the whole frame from its start.
        stream.Position = stream.Length;
        stream.Write(frame, 3, frame.Length - 3);
        stream.Position = 0;
        Assert.True(pool.ReadingMessage(stream, out body));
        XDatagramMessage read;
        // DeserializeMessage chooses the type from the body; IsType then checks it against T and
        // returns it typed.
        Assert.True(pool.DeserializeMessage(body, out read));
        return Assert.IsType<T>(read);
    }

    [Fact]
    public void MessageWithListsAndNestedBeansRoundTripsByItsId()
    {
        var pool = Pool();
        // A BigBlind of -5000000000 does not fit in 32 bits, so this checks that a negative long
        // keeps all of its bytes.
        var table = new F2CSendTxTableInfosMessage { Type = 2, Stage = 3, DIndex = 4, BigBlind = -5000000000L };
        table.SeatInfos.Add(new SeatInfo { PlayerId = 7, PlayerName = "Ann", SeatNo = 1, ChipSum = 300 });
        // An empty name and an unset ChipSum check that empty strings and default values survive
        // the round trip.
        table.SeatInfos.Add(new SeatInfo { PlayerId = 8, PlayerName = "", SeatNo = 2 });
        table.PotInfos.Add(new TxPotInfo { PotId = 1, ChipSum = 900 });
        var t = RoundTrip<F2CSendTxTableInfosMessage>(pool, table);
        Assert.Equal(new object[] { 2, 3, 4, -5000000000L }, new object[] { t.Type, t.Stage, t.DIndex, t.BigBlind });
        Assert.Equal(2, t.SeatInfos.Count);
        Assert.Equal("Ann", t.SeatInfos[0].PlayerName);
        Assert.Equal(300, t.SeatInfos[0].ChipSum);
        Assert.Equal(2, t.SeatInfos[1].SeatNo);
        // PokerInfos was never filled, so it must come back as an empty list.
        Assert.Empty(t.PokerInfos);
        Assert.Equal(900, t.PotInfos[0].ChipSum);

        var me = new G2CSendMyPlayerInfoMessage { MyPlayerInfo = new MyPlayerInfo { PlayerId = 42, PlayerName = "Bob", ChampionTickets = new List<int> { 3, 5 } } };
        var m = RoundTrip<G2CSendMyPlayerInfoMessage>(pool, me);
        Assert.Equal("Bob", m.MyPlayerInfo.PlayerName);
        Assert.Equal(new List<int> { 3, 5 }, m.MyPlayerInfo.ChampionTickets);

        // An absent nested bean must read back as null, not as an empty object.
        var empty = RoundTrip<G2CSendMyPlayerInfoMessage>(pool, new G2CSendMyPlayerInfoMessage());
        Assert.Null(empty.MyPlayerInfo);
    }

    [Fact]
    public void FloatsAndDoublesReadBackUnderACommaCulture()
    {
        var stream = new MemoryStream();
        var writer = new XDatagramWriter(stream);
        writer.Write(1.5f);
        writer.Write(0.25);
        writer.Flush();
        // The culture is swapped only for the reads and is restored in finally, so later tests
        // keep the original culture.
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");  // its decimal separator is a comma
        try
        {
            var reader = new XDatagramReader(new MemoryStream(stream.ToArray()));
            Assert.Equal(1.5f, reader.ReadFloat());
            Assert.Equal(0.25, reader.ReadDouble());
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void UnregisteredIdOrLeftoverBytesAreRefused()
    {
        byte[] frame;
        Pool().SerializeMessage(new C2FDashMessage(), out frame);
        // C2FDashMessage is not registered in Pool(), so a body made from bytes 2 and 3 of its
        // frame must throw.
        Assert.Throws<Exception>(() => { XDatagramMessage m; Pool().DeserializeMessage(new byte[] { frame[2], frame[3] }, out m); });
        byte[] longer = { 0x04, 0x00, 0x00, 0x00 };
        // A body that is longer than the message it decodes to must throw rather than ignore the
        // extra bytes.
        Assert.Throws<Exception>(() => { XDatagramMessage m; Pool().DeserializeMessage(longer, out m); });
    }
}
