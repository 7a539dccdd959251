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
        // Message 21 of the stand-in's AtoN with its accuracy bit (bit 163) set; the name's last bit is 0.
        [InlineData("350A40280991262454EC8E8C0A860270E1027162C0741041041041041073BAF440209A002010208C40000000016197490A0000000000", 1, 2)]
        public void AisPositionAccuracyAndShipDimensionA(string stRecord, int iAccuracy, int iDimensionA)
        {
            BusinessLayer.AIS_Decode decoder = new BusinessLayer.AIS_Decode();
            decoder.Decode_AIS_String(stRecord);
            Assert.Equal(iAccuracy, decoder.Aisdatadefinition.PositionalAccuracy);
            Assert.Equal(iDimensionA, decoder.Aisdatadefinition.ShipDimensionA);
        }

        [Fact]
        public void InlandShipLoadAndBeamAfterAnOddLength()
        {
            // Message 8 (DAC 200, FI 10): length 1105, beam 114, loaded (1), quality bits 111.
            BusinessLayer.AIS_Decode decoder = new BusinessLayer.AIS_Decode();
            decoder.Decode_AIS_String("351124905911261520343773E4320A0000000000002288E4FA50032F00");
            Assert.Equal(1105, decoder.Aisdatadefinition.intMsg8_Length);
            Assert.Equal(114, decoder.Aisdatadefinition.intMsg8_Beam);
            Assert.Equal(1, decoder.Aisdatadefinition.intMsg8_Load);
        }

        [Fact]
        public void DscAddressIsTheSameWhenTheRecordIsDecodedAgain()
        {
            // The VTS DSC record of the stand-in's AIS unit: address digits 00 21 99 99 00.
            BusinessLayer.AIS_Decode decoder = new BusinessLayer.AIS_Decode();
            decoder.Decode_DSC_String("0791249409112617007878001563630067155A0C2232677E7E7E7E7E7E7E7F3F015652510B12007D000300");
            decoder.Decode_DSC_String("0791249409112617007878001563630067155A0C2232677E7E7E7E7E7E7E7F3F015652510B12007D000300");
            Assert.Equal(21999900UL, decoder.Aisdatadefinition.D_DSCMMSI);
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
