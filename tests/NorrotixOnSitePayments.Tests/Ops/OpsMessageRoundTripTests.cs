/*
 * Checks that a fully populated OPSAppSettingsFileRequest, nested messages included, comes back
 * unchanged from protobuf binary encoding and then from protobuf JSON formatting and parsing.
 */
using Google.Protobuf;
using OPS;
using Xunit;

namespace NorrotixOnSitePayments.Tests.Ops;

public class OpsMessageRoundTripTests
{
    // The settings request nests messages from 004 (Logging), from 005/src/OPS (PaymentCommonConfig,
    // GlobalPaymentServiceConfig, AdyenPayment) and generated ones (ThreeCxPayment with the newer FEUrl, TriPos).
    [Fact]
    public void SettingsRequestRoundTripsThroughBinaryAndJson()
    {
        var request = new OPSAppSettingsFileRequest
        {
            Logging = new Logging { Location = @"C:\ProgramData\Logs", OpsLogFileDays = 7 },
            PaymentCommonConfig = new PaymentCommonConfig { Port = 5001, Gateway = "3CxPayment", Timeout = 90 },
            GlobalPaymentServiceConfig = new GlobalPaymentServiceConfig { BaseUrl = "http://127.0.0.1:5300", EnableSVC = true, GpsCheckInterval = 30 },
            ThreeCxPayment = new ThreeCxPayment { Channel = "ClientSocket", PayAtTablePortListener = "1800", FEUrl = "http://127.0.0.1:6000" },
            TriPos = new TriPos { SignatureThreshold = 25.5, LaneId = 2, XmlXsds = new XmlXsds { Cert = new Cert { Transaction = "cert.xsd" } } },
            AdyenPayment = new AdyenPayment { EncyptionKeyVersion = 1, Currency = "EUR", PartialAuth = true },
        };

        // Generated protobuf messages compare field by field, so any field lost by the binary leg
        // fails this first Equal.
        byte[] bytes = request.ToByteArray();
        var fromBinary = OPSAppSettingsFileRequest.Parser.ParseFrom(bytes);
        Assert.Equal(request, fromBinary);

        // The JSON leg starts from the binary-parsed copy, so it only runs once the binary leg has
        // passed.
        string json = JsonFormatter.Default.Format(fromBinary);
        var fromJson = JsonParser.Default.Parse<OPSAppSettingsFileRequest>(json);
        Assert.Equal(request, fromJson);
        // Equal messages could still encode differently, so this also checks that re-encoding the
        // JSON-parsed copy gives the same bytes as the original.
        Assert.Equal(bytes, fromJson.ToByteArray());
        Assert.Equal("http://127.0.0.1:6000", fromJson.ThreeCxPayment.FEUrl);
    }
}
