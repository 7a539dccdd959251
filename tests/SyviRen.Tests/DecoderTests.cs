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
        // Message 11 (UTC and date response) of the AIS unit with its accuracy bit (bit 78) set.
        [InlineData("35112490591126152C343773E47EABC24C160E67BE87F6E12040080000016197510A3C007D0003", 1, 0)]
        public void AisPositionAccuracyAndShipDimensionA(string stRecord, int iAccuracy, int iDimensionA)
        {
            BusinessLayer.AIS_Decode decoder = new BusinessLayer.AIS_Decode();
            decoder.Decode_AIS_String(stRecord);
            Assert.Equal(iAccuracy, decoder.Aisdatadefinition.PositionalAccuracy);
            Assert.Equal(iDimensionA, decoder.Aisdatadefinition.ShipDimensionA);
        }

        [Fact]
        public void LargeShipLengthAndBeam()
        {
            // Message 5 with A 280, B 53, C 20, D 30 and position device 6: the 32 bits read hold
            // a set top bit.
            BusinessLayer.AIS_Decode decoder = new BusinessLayer.AIS_Decode();
            decoder.Decode_AIS_String("351124919911263514343773E4023A6A24F6010B200038F4843194E0512044152000000000468C0D5479AF46792873D42053825521C000000000000000016197510A40007D0003");
            Assert.Equal(333, decoder.Aisdatadefinition.ShipsLength);
            Assert.Equal(50, decoder.Aisdatadefinition.ShipsBeam);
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

        [Theory]
        // RLS location, 101 half degrees north (50°30') and 20 east (10°00').
        [InlineData("2B074E08695126D0901D40101ECCA0A08D43E03FFFFBCC040603691296", "Latitude: N 50°30' default offset Longitude: E 10°00' default offset")]
        // RLS location, 120 half degrees north (60°00') and 11 east (5°30').
        [InlineData("2B074E08695126D0901D40101ECF005FEC67603FFFFBCC040603691296", "Latitude: N 60°00' default offset Longitude: E 5°30' default offset")]
        // National location with a longitude offset of +1'52 (seconds 13 x 4).
        [InlineData("2B074E08695126D0901A01348ED40AB17019B7A5740791040603691296", "Latitude: N 59°20' +1'08 Longitude: E 10°44' +1'52")]
        // National location at 127°44' east: longitude degrees 0x7F are a position, only 0xFF is "default".
        [InlineData("2B074E08695126D0901A01348ED47FB18A1CB7A5740791040603691296", "Latitude: N 59°20' +1'08 Longitude: E 127°44' +1'52")]
        // Standard location at 50°30' north, 127°30' west.
        [InlineData("2B074E08695126D093C21E240032AFF7A17237000005BF040603691296", "Latitude: N 50°30' -0'00 Longitude: W 127°30' -0'00")]
        // Maritime user-location at 127°44' east.
        [InlineData("2B074E08695126D0D014EB28140AA69CA73C276A7FB4B3040603691296", "Latitude: N 59°20' Longitude: E 127°44'")]
        public void EpirbLocationPosition(string stRecord, string stPosition)
        {
            BusinessLayer.EPIRB_Decode decoder = new BusinessLayer.EPIRB_Decode();
            decoder.InputEPIRBdata(stRecord);
            decoder.GetProtocol();
            Assert.Equal(stPosition, decoder.EPIRB_DataDefinitions.stPosition);
        }

        [Theory]
        // Short maritime user message with auxiliary device code 2.
        [InlineData("2B064E05295126D05014EB28140AA696E9E7C0040603711200", "Aux. device type: 9 GHz SART")]
        // Long maritime user-location message with auxiliary device code 3.
        [InlineData("2B074E08695126D0D014EB28140AA69CA73C276A0AB947040603691296", "Other auxilaiary radio-location device")]
        public void EpirbUserAuxiliaryDevice(string stRecord, string stAUXType)
        {
            BusinessLayer.EPIRB_Decode decoder = new BusinessLayer.EPIRB_Decode();
            decoder.InputEPIRBdata(stRecord);
            decoder.GetProtocol();
            Assert.Equal(stAUXType, decoder.EPIRB_DataDefinitions.stAUXType);
        }

        [Theory]
        // Short serial user message of a float-free EPIRB, serial 12345, C/S type approval flag (bit 43) set, cert 123.
        [InlineData("2B064E05295126D05016A06072000F6EEECAC0040603711200")]
        // The same beacon as a long serial user-location message.
        [InlineData("2B074E08695126D0D016A06072000F6D1669E76A0AB947040603691296")]
        public void EpirbSerialUserCertificateNumber(string stRecord)
        {
            BusinessLayer.EPIRB_Decode decoder = new BusinessLayer.EPIRB_Decode();
            decoder.InputEPIRBdata(stRecord);
            decoder.GetProtocol();
            Assert.Equal("Serial No: 12345 C/S Cert. No: 123", decoder.EPIRB_DataDefinitions.stDecodedMessage);
        }

        [Fact]
        public void EpirbProtocolTextFollowsEachMessage()
        {
            // A maritime user message, then the stand-in's standard location message.
            BusinessLayer.EPIRB_Decode decoder = new BusinessLayer.EPIRB_Decode();
            decoder.InputEPIRBdata("2B064E05295126D05014EB28140AA696E9E7C0040603711200");
            decoder.GetProtocol();
            decoder.InputEPIRBdata("2B074E08695126D08DB2030390378195F2D9F7A9E563F3040603691296");
            Assert.Equal("Standard Location Protocol", decoder.GetProtocol());
            Assert.Equal("Standard Location Protocol", decoder.EPIRB_DataDefinitions.stProtocol);
        }

        [Fact]
        public void DscRecordKeepsNoDataOfTheRecordBefore()
        {
            // MF/HF 4 MHz individual test call, then a group call (format 114) on that frequency.
            string stTestCall = "020324A36911261700787800156363006C155A0C2232767E7E7E7E7E7E7E752F16151785012500030014";
            BusinessLayer.MFHF_Decode mfhf = new BusinessLayer.MFHF_Decode();
            mfhf.Decode_MFHF_String(stTestCall);
            mfhf.Decode_MFHF_String(stTestCall.Replace("787800", "727200"));
            Assert.Equal("", mfhf.MFHFdatadefinition.stDSC_Data[2]);
            // VHF CH70 individual test call, then a distress relay to all ships from 231234567.
            BusinessLayer.VHF_Decode vhf = new BusinessLayer.VHF_Decode();
            vhf.Decode_VHF_String("070224947911261700787800156363006C155A0C2232767E7E7E7E7E7E7E752F015652520B4000F5000600");
            vhf.Decode_VHF_String("0702249479112619007474" + "70170C22384670" + "19460C22006A055C000A2C0C1E647F3A" + "015652520B4000F5000600");
            Assert.Equal("", vhf.VHFdatadefinition.stDSC_Data[7]);
            Assert.Equal(2312345670UL, vhf.VHFdatadefinition.D_DSCMMSI[7]);
        }

        [Theory]
        // VHF CH70 distress alert (format 112) from 219012345 whose test failed (status 01).
        [InlineData("070224947911261201" + "7070155A0C22326A05350C0C1E0C1E647F2A" + "015652520B4000F5000600")]
        // VHF CH70 distress relay to all ships (format 116) whose test failed.
        [InlineData("0702249479112619017474" + "70170C22384670" + "19460C22006A055C000A2C0C1E647F3A" + "015652520B4000F5000600")]
        public void VhfDscStatusOfDistressAndAllShipsCalls(string stRecord)
        {
            BusinessLayer.VHF_Decode decoder = new BusinessLayer.VHF_Decode();
            decoder.Decode_VHF_String(stRecord);
            Assert.Equal("Failed", decoder.VHFdatadefinition.stDSC_STATUS[7]);
        }

        [Fact]
        public void VhfDeviationChannelAndFullReflection()
        {
            BusinessLayer.VHF_Decode decoder = new BusinessLayer.VHF_Decode();
            // Deviation on CH9, its frequency byte sent 0x39 high (0x3B).
            decoder.Decode_VHF_String("4702249A8911262A3B");
            Assert.Equal("CH9-156.450 MHz", decoder.VHFdatadefinition.stDeviationFrq[2]);
            // DSC power with reverse equal to forward (all reflected): no valid VSWR.
            decoder.Decode_VHF_String("4502249C29112600F500F5");
            Assert.Equal(0, decoder.VHFdatadefinition.iPowerVSWR[6]);
        }
    }
}
