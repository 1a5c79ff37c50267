using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using FiscalizationLibrary.Contracts.SLO;
using FiscalizationLibrary.Helpers;
using Xunit;

public class FiscalizationLibraryTests
{
    static FiscalizeBillRequestSlo Bill(string invoiceNumber) => new FiscalizeBillRequestSlo
    {
        TaxNumber = "12345678", BusinessPremiseID = "PP1", ElectronicDeviceID = "BL1",
        InvoiceNumber = invoiceNumber, InvoiceAmount = 12.20m, PaymentAmount = 12.20m,
        TaxesPerSeller = new List<FiscalizeBillTaxesPerSellerData> { new FiscalizeBillTaxesPerSellerData() },
        OperatorTaxNumber = "87654321", ProtectedID = new string('a', 32)
    };

    // The README's example.
    [Fact]
    public void A_bill_number_with_a_leading_zero_is_refused()
    {
        ValidationResult result = Bill("007").Validate();

        Assert.True(result.HasErrors);
        Assert.Equal("Invalid invoice number. It can contain only numbers without leading zeroes. ", result.ErrorMessages.Single());
        Assert.False(Bill("7").Validate().HasErrors);
    }

    [Fact]
    public void Every_failing_field_is_reported()
    {
        var bill = Bill("7");
        bill.TaxNumber = "123";
        bill.TaxesPerSeller = null;
        bill.OperatorTaxNumber = null;
        bill.ForeignOperator = true;

        Assert.Equal(new[] { "Invalid company tax number. Length must be 8 characters.", "Missing taxes per seller." },
            bill.Validate().ErrorMessages);
    }

    [Fact]
    public void A_certificate_without_its_private_key_gives_no_protective_code()
    {
        var withKey = new CertificateRequest("CN=Shop", RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
            .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
        var publicOnly = X509CertificateLoader.LoadCertificate(withKey.Export(X509ContentType.Cert));

        Assert.ThrowsAny<Exception>(() => ZoiCalculator.Calculate("12345678", new DateTime(2024, 5, 1, 10, 0, 0), "7", "PP1", "BL1", "12.20", publicOnly));
    }
}
