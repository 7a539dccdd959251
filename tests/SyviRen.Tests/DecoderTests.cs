using Xunit;

namespace SyviRen.Tests
{
    /// <summary>
    /// Field positions the decoders take from the test box's records.
    /// </summary>
    public class DecoderTests
    {
        [Theory]
        // Message 1 of the stand-in's AIS unit: accuracy is bit 60, just before the longitude.
        [InlineData("351124905911261504343773E5600008399EFA1FDB848A9A87C801A2B3016197510A3C007D0003", 1, 0)]
        // Message 5 with an odd dimension A (121).
        [InlineData("351124919911263514343773E4023A6A24F6010B200038F4843194E0512044152000000000463C87CC286F46792873D42053825521C000000000000000016197510A40007D0003", 0, 121)]
        public void AisPositionAccuracyAndShipDimensionA(string stRecord, int iAccuracy, int iDimensionA)
        {
            BusinessLayer.AIS_Decode decoder = new BusinessLayer.AIS_Decode();
            decoder.Decode_AIS_String(stRecord);
            Assert.Equal(iAccuracy, decoder.Aisdatadefinition.PositionalAccuracy);
            Assert.Equal(iDimensionA, decoder.Aisdatadefinition.ShipDimensionA);
        }

        [Fact]
        public void Bch2PassesAStandardLocationMessageWhoseFirstCheckBitIsOne()
        {
            BusinessLayer.EPIRB_Decode decoder = new BusinessLayer.EPIRB_Decode();
            decoder.InputEPIRBdata("2B074E01095126D08DB2030390378195F2D9F7A9E5085C040603691296");
            Assert.Equal(1, decoder.BCH_Check());
            Assert.Equal(1, decoder.BCH2_Check());
        }
    }
}
