/*
 * Builds the Entity Framework Core mapping for a group of SQL Server tables. Each
 * modelBuilder.Entity call binds one entity type to its table and sets its primary key. For
 * THeSetSubj, THeSetSubjCis and THeSetSubjNace it also maps properties to named columns with
 * lengths, column types and server-side default expressions. THeSetSubj further gets foreign-key
 * relationships and a set of named indexes. Nothing here runs at query time: the mapping is read
 * while the model is built, and from then on it shapes the SQL that EF emits for inserts and
 * updates and the schema it would create.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models
{
	public partial class PantheonDbContext : DbContext
	{
		/// <summary>
		/// Takes effect only when called with the context's ModelBuilder while the model is being
		/// built, because configuration added after the model is finalized is ignored. Each
		/// Entity&lt;T&gt; call adds to any other configuration of the same type, so a conflicting
		/// setting applied later for the same property replaces the one made here. The method
		/// returns nothing and keeps no state.
		/// </summary>
		public void ConfigureTheSetSubj(ModelBuilder modelBuilder)
		{
			
			#region key region
			// Only the primary key (AnQid) and the table name are set for THeSetSubjType; its
			// columns are not configured in this method.
			modelBuilder.Entity<THeSetSubjType>(entity =>
			{
				entity.HasKey(e => e.AnQid);

				entity.ToTable("tHE_SetSubjType");
			});
			#endregion
			#region key region
			// The key of THeSetSubj is the string AcSubject, while AnQid is a separate
			// database-generated number with its own unique index. Relationships below that name
			// no principal key refer to the primary key of their principal type.
			modelBuilder.Entity<THeSetSubj>(entity =>
			{
				// HasName here names the primary-key constraint itself, so the key appears in the
				// database as kHE_SetSubj_0 rather than under a convention-built name.
				entity.HasKey(e => e.AcSubject)
					.HasName("kHE_SetSubj_0");

				entity.ToTable("tHE_SetSubj");
				
				#region Common fields
				// HasDefaultValueSql only affects inserts. When a property still holds its CLR
				// default (null for strings and nullable numbers, 0 for int or decimal), EF leaves
				// the column out of the INSERT, the server expression fills it, and EF reads the
				// stored value back. For example, a new subject with AcCode == null is saved with
				// the empty-string default.
				entity.Property<string>(e => e.AcCode)
					.HasColumnName("acCode")
					.HasMaxLength(20)
					.HasDefaultValueSql("('')");

				// 4000 is the largest length SQL Server's nvarchar allows before nvarchar(max).
				// HasMaxLength does not trim text, so a 4001-character value is rejected by the
				// database and SaveChanges fails.
				entity.Property<string>(e => e.AcIdentList)
					.HasColumnName("acIdentList")
					.HasMaxLength(4000);

				// AnQid is not part of the key, but ValueGeneratedOnAdd makes EF omit it from the
				// INSERT while it is 0 and read back the value the database produced. The unique
				// index IX_tHE_SetSubj_Id further down is what prevents two subjects from sharing
				// a number.
				entity.Property<int>(e => e.AnQid)
					.HasColumnName("anQId")
					.ValueGeneratedOnAdd();

				// getdate() is evaluated by the database server when a row is inserted with
				// AdTimeIns left null, so the stored time comes from the server's clock rather
				// than the caller's.
				entity.Property<DateTime?>(e => e.AdTimeIns)
					.HasColumnName("adTimeIns")
					.HasColumnType("datetime")
					.HasDefaultValueSql("(getdate())");

				// A column default fires only on INSERT. After the first save, AdTimeChg holds
				// whatever the entity carries, so an update that does not change it leaves the
				// stored time as it was.
				entity.Property<DateTime?>(e => e.AdTimeChg)
					.HasColumnName("adTimeChg")
					.HasColumnType("datetime")
					.HasDefaultValueSql("(getdate())");

				// A null AnUserIns on a new row is stored as 0, and AnUserChg below follows the
				// same rule. Setting either to null on an existing row is written as NULL, because
				// the column is nullable.
				entity.Property<int?>(e => e.AnUserIns)
					.HasColumnName("anUserIns")
					.HasDefaultValueSql("((0))");

				entity.Property<int?>(e => e.AnUserChg)
					.HasColumnName("anUserChg")
					.HasDefaultValueSql("((0))");
					#endregion
				#region THeSetSubj JSON fields
				#region string
				// Columns that have a length but no default, like this one, stay NULL when the
				// property is null. Only properties with HasDefaultValueSql get a server value
				// instead.
				entity.Property<string>(e => e.AcPermitLumpCompen)
					.HasColumnName("acPermitLumpCompen")
					.HasMaxLength(30);

				entity.Property<string>(e => e.AcConsignee)
					.HasColumnName("acConsignee")
					.HasMaxLength(4000);

				entity.Property<string>(e => e.AcPin)
					.HasColumnName("acPIN")
					.HasMaxLength(11);

				// Mapping the key property after HasKey is fine: every call inside the lambda
				// refines the same property definition, whatever its position.
				entity.Property<string>(e => e.AcSubject)
					.HasColumnName("acSubject")
					.HasMaxLength(30)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcFiscalNo)
					.HasColumnName("acFiscalNo")
					.HasMaxLength(9);

				entity.Property<string>(e => e.AcGln)
					.HasColumnName("acGLN")
					.HasMaxLength(13);

				entity.Property<string>(e => e.AcPac)
					.HasColumnName("acPAC")
					.HasMaxLength(6);

				entity.Property<string>(e => e.AcAcctClaim)
					.HasColumnName("acAcctClaim")
					.HasMaxLength(13);

				entity.Property<string>(e => e.AcAcctRebateExtra)
					.HasColumnName("acAcctRebateExtra")
					.HasMaxLength(13);

				entity.Property<string>(e => e.AcAcctGlopen)
					.HasColumnName("acAcctGLOpen")
					.HasMaxLength(13)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcAcctExpense)
					.HasColumnName("acAcctExpense")
					.HasMaxLength(13);

				entity.Property<string>(e => e.AcAcctIncome)
					.HasColumnName("acAcctIncome")
					.HasMaxLength(13);

				entity.Property<string>(e => e.AcAcctOblig)
					.HasColumnName("acAcctOblig")
					.HasMaxLength(13);

				// IsRequired makes acActive NOT NULL, yet a null on a new entity still saves.
				// Because null is the CLR default, EF omits the column and the server writes 'T'.
				// Setting the property to null on an already stored row is sent as NULL, and the
				// database refuses it.
				entity.Property<string>(e => e.AcActive)
					.IsRequired()
					.HasColumnName("acActive")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('T')");

				// IsUnicode(false) with length 1 gives a one-byte varchar(1) column. Many
				// single-letter columns that follow have this same shape and differ only in their
				// default letter, such as 'T' here and 'F' for AcAssortment.
				entity.Property<string>(e => e.AcActiveContacts)
					.HasColumnName("acActiveContacts")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('T')");

				entity.Property<string>(e => e.AcActivityCode)
					.HasColumnName("acActivityCode")
					.HasMaxLength(15)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcAddress)
					.HasColumnName("acAddress")
					.HasMaxLength(256)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcAssortment)
					.HasColumnName("acAssortment")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcAtwarehouse)
					.HasColumnName("acATWarehouse")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcBank)
					.HasColumnName("acBank")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcBankCode)
					.HasColumnName("acBankCode")
					.HasMaxLength(7)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcBranch)
					.HasColumnName("acBranch")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcBranchForm)
					.HasColumnName("acBranchForm")
					.HasMaxLength(3);

				entity.Property<string>(e => e.AcBudgetUser)
					.HasColumnName("acBudgetUser")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcBuyer)
					.HasColumnName("acBuyer")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('T')");

				entity.Property<string>(e => e.AcBuyerCalcInvoOutFallDue)
					.HasColumnName("acBuyerCalcInvoOutFallDue")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcBuyerLimitCtrl)
					.HasColumnName("acBuyerLimitCtrl")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcCountry)
					.HasColumnName("acCountry")
					.HasMaxLength(20)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcCreatePayOrd)
					.HasColumnName("acCreatePayOrd")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('T')");

				entity.Property<string>(e => e.AcCurrency)
					.HasColumnName("acCurrency")
					.HasMaxLength(3)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcDelivery)
					.HasColumnName("acDelivery")
					.HasMaxLength(2)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcDept)
					.HasColumnName("acDept")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcDeptMuni)
					.HasColumnName("acDeptMuni")
					.HasMaxLength(30)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcDeptRegNo)
					.HasColumnName("acDeptRegNo")
					.HasMaxLength(3)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcDispDoc)
					.HasColumnName("acDispDoc")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcDontSendReminders)
					.HasColumnName("acDontSendReminders")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcEslogContractCt)
					.HasColumnName("acEslogContractCT")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcExciseNumber)
					.HasColumnName("acExciseNumber")
					.HasMaxLength(20)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcFax)
					.HasColumnName("acFax")
					.HasMaxLength(20)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcFieldSa)
					.HasColumnName("acFieldSA")
					.HasMaxLength(255)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcFieldSb)
					.HasColumnName("acFieldSB")
					.HasMaxLength(255)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcFieldSc)
					.HasColumnName("acFieldSC")
					.HasMaxLength(255)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcFieldSd)
					.HasColumnName("acFieldSD")
					.HasMaxLength(255)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcFieldSe)
					.HasColumnName("acFieldSE")
					.HasMaxLength(255)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcFieldSf)
					.HasColumnName("acFieldSF")
					.HasMaxLength(255)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcFieldSg)
					.HasColumnName("acFieldSG")
					.HasMaxLength(255)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcFieldSh)
					.HasColumnName("acFieldSH")
					.HasMaxLength(255)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcFieldSi)
					.HasColumnName("acFieldSI")
					.HasMaxLength(255)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcFieldSj)
					.HasColumnName("acFieldSJ")
					.HasMaxLength(255)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcHttppath)
					.HasColumnName("acHTTPPath")
					.HasMaxLength(255)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcIbanprefix)
					.HasColumnName("acIBANprefix")
					.HasMaxLength(2)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcInstitution)
					.HasColumnName("acInstitution")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcIntrstsBuyer)
					.HasColumnName("acIntrstsBuyer")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('T')");

				entity.Property<string>(e => e.AcIntrstsSupplier)
					.HasColumnName("acIntrstsSupplier")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('T')");

				entity.Property<string>(e => e.AcJibcode)
					.HasColumnName("acJIBCode")
					.HasMaxLength(20)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcLocComm)
					.HasColumnName("acLocComm")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcLoyaltyPrefix)
					.HasColumnName("acLoyaltyPrefix")
					.HasMaxLength(3)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcMunicipCode)
					.HasColumnName("acMunicipCode")
					.HasMaxLength(5)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcMunicipCreditor)
					.HasColumnName("acMunicipCreditor")
					.HasMaxLength(30)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcRotationNumber)
					.HasColumnName("acRotationNumber")
					.HasMaxLength(30)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcMunicipality)
					.HasColumnName("acMunicipality")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcName2)
					.HasColumnName("acName2")
					.HasMaxLength(255)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcName3)
					.HasColumnName("acName3")
					.HasMaxLength(255)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcNaturalPerson)
					.IsRequired()
					.HasColumnName("acNaturalPerson")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcNcc)
					.HasColumnName("acNCC")
					.HasMaxLength(13)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcNoExciseCalc)
					.HasColumnName("acNoExciseCalc")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				// With no HasMaxLength, the note uses SQL Server's unbounded nvarchar(max)
				// mapping, and with no default a null stays NULL.
				entity.Property<string>(e => e.AcNote)
					.HasColumnName("acNote");

				entity.Property<string>(e => e.AcParity)
					.HasColumnName("acParity")
					.HasMaxLength(3)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcParityPost)
					.HasColumnName("acParityPost")
					.HasMaxLength(13)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcParityType)
					.HasColumnName("acParityType")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcPayLoc)
					.HasColumnName("acPayLoc")
					.HasMaxLength(3)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcPayMethod)
					.HasColumnName("acPayMethod")
					.HasMaxLength(3)
					.HasDefaultValueSql("('')");

				// The default is the text '9', not a number, stored in a column that holds up to
				// two characters.
				entity.Property<string>(e => e.AcPayOrdPriorty)
					.HasColumnName("acPayOrdPriorty")
					.HasMaxLength(2)
					.HasDefaultValueSql("('9')");

				entity.Property<string>(e => e.AcPayer)
					.HasColumnName("acPayer")
					.HasMaxLength(30)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcPayerS)
					.HasColumnName("acPayerS")
					.HasMaxLength(30)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcPerInv)
					.HasColumnName("acPerInv")
					.HasMaxLength(3)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcPhone)
					.HasColumnName("acPhone")
					.HasMaxLength(20)
					.HasDefaultValueSql("('')");

				// AcPincodePrefix is NOT NULL and is also a foreign key (see
				// AcPincodePrefixNavigation below). Whatever value a new row receives, including
				// the server default, must exist as some principal's AcVatcodePrefix, or the
				// insert fails the constraint check.
				entity.Property<string>(e => e.AcPincodePrefix)
					.IsRequired()
					.HasColumnName("acPINCodePrefix")
					.HasMaxLength(3)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcPost)
					.HasColumnName("acPost")
					.HasMaxLength(13)
					.HasDefaultValueSql("('')");

				// '0' is stored as a single varchar character, so the property is a string even
				// though its default looks numeric. The same holds for AcStockManage,
				// AcStockValue, AcStockRetailValue and AcSuppPriceCalcMet.
				entity.Property<string>(e => e.AcPriceCalcMethod)
					.HasColumnName("acPriceCalcMethod")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('0')");

				entity.Property<string>(e => e.AcPriceRate)
					.HasColumnName("acPriceRate")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('1')");

				entity.Property<string>(e => e.AcRegNo)
					.HasColumnName("acRegNo")
					.HasMaxLength(13)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcRegion)
					.HasColumnName("acRegion")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcRemindersSendType)
					.IsRequired()
					.HasColumnName("acRemindersSendType")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('P')");

				entity.Property<string>(e => e.AcRetail)
					.HasColumnName("acRetail")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcRsbainDistrikt)
					.HasColumnName("acRSBAInDistrikt")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('K')");

				entity.Property<string>(e => e.AcRsbainDistriktBuyer)
					.IsRequired()
					.HasColumnName("acRSBAInDistriktBuyer")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('K')");

				entity.Property<string>(e => e.AcSchool)
					.HasColumnName("acSchool")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcSeparSaleCalc)
					.HasColumnName("acSeparSaleCalc")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcSetOfInterestRates)
					.HasColumnName("acSetOfInterestRates")
					.HasMaxLength(2)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSkis)
					.HasColumnName("acSKIS")
					.HasMaxLength(7)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSkis2)
					.HasColumnName("acSKIS2")
					.HasMaxLength(7)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcStatement)
					.HasColumnName("acStatement")
					.HasMaxLength(400)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcStockInMinus)
					.HasColumnName("acStockInMinus")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcWarehouseStockNotInQty)
					.HasColumnName("acWarehouseStockNotInQty")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcStockManage)
					.HasColumnName("acStockManage")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('0')");

				entity.Property<string>(e => e.AcStockRetailValue)
					.HasColumnName("acStockRetailValue")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('0')");

				entity.Property<string>(e => e.AcStockValue)
					.HasColumnName("acStockValue")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('0')");

				entity.Property<string>(e => e.AcSubUnit)
					.HasColumnName("acSubUnit")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcSubUnitCode)
					.HasColumnName("acSubUnitCode")
					.HasMaxLength(4)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSubUnitRegNo)
					.HasColumnName("acSubUnitRegNo")
					.HasMaxLength(10);

				entity.Property<string>(e => e.AcSubUnitTaxCode)
					.HasColumnName("acSubUnitTaxCode")
					.HasMaxLength(10)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSubjTypeBuyer)
					.HasColumnName("acSubjTypeBuyer")
					.HasMaxLength(16)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSubjTypeSupp)
					.HasColumnName("acSubjTypeSupp")
					.HasMaxLength(16)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSuppCurr)
					.HasColumnName("acSuppCurr")
					.HasMaxLength(3)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSuppDelivery)
					.HasColumnName("acSuppDelivery")
					.HasMaxLength(2)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSuppParity)
					.HasColumnName("acSuppParity")
					.HasMaxLength(3)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSuppParityPost)
					.HasColumnName("acSuppParityPost")
					.HasMaxLength(13)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSuppParityType)
					.HasColumnName("acSuppParityType")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSuppPayMet)
					.HasColumnName("acSuppPayMet")
					.HasMaxLength(3)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSuppPerInv)
					.HasColumnName("acSuppPerInv")
					.HasMaxLength(3)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSuppPriceCalcMet)
					.HasColumnName("acSuppPriceCalcMet")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('0')");

				entity.Property<string>(e => e.AcSuppSaleMet)
					.HasColumnName("acSuppSaleMet")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('D')");

				entity.Property<string>(e => e.AcSuppStatement)
					.HasColumnName("acSuppStatement")
					.HasMaxLength(4)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSuppYearStatement)
					.HasColumnName("acSuppYearStatement")
					.HasMaxLength(10)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSupplier)
					.HasColumnName("acSupplier")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('T')");

				entity.Property<string>(e => e.AcSuprCommune)
					.HasColumnName("acSuprCommune")
					.HasMaxLength(30)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSuprDept)
					.HasColumnName("acSuprDept")
					.HasMaxLength(30)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcSwiftcode)
					.HasColumnName("acSWIFTCode")
					.HasMaxLength(12)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcUser)
					.HasColumnName("acUser")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcVatcodePrefix)
					.HasColumnName("acVATCodePrefix")
					.HasMaxLength(3)
					.HasDefaultValueSql("('')");

				// This is one of the few single-letter columns marked IsRequired, so it is NOT
				// NULL; a null on insert still becomes 'F' through the default, as with acActive.
				entity.Property<string>(e => e.AcVatpayRealSupp)
					.IsRequired()
					.HasColumnName("acVATPayRealSupp")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcVeterinarian)
					.HasColumnName("acVeterinarian")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcWarehouse)
					.HasColumnName("acWarehouse")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcWarehouseCapacityUm)
					.HasColumnName("acWarehouseCapacityUM")
					.HasMaxLength(3)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcWayOfSale)
					.HasColumnName("acWayOfSale")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('Z')");

				entity.Property<string>(e => e.AcWorker)
					.HasColumnName("acWorker")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcXmldocCript)
					.HasColumnName("acXMLDocCript")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcXmldocSign)
					.HasColumnName("acXMLDocSign")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");

				entity.Property<string>(e => e.AcXmldocType)
					.HasColumnName("acXMLDocType")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('P')");

				entity.Property<string>(e => e.AcXmlglnno)
					.HasColumnName("acXMLGLNNo")
					.HasMaxLength(35)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcYearStatement)
					.HasColumnName("acYearStatement")
					.HasMaxLength(30)
					.HasDefaultValueSql("('')");

				// The default '1.6' is a string in a six-character column, so it is stored and
				// compared as text, not as a number.
				entity.Property<string>(e => e.AceSlogVer)
					.HasColumnName("aceSlogVer")
					.HasMaxLength(6)
					.HasDefaultValueSql("('1.6')");

				// A datetime column without a default keeps NULL when the property is null. SQL
				// Server's datetime accepts dates from 1753-01-01 onward and rounds times to about
				// 3 ms, so a DateTime outside that range makes the save fail.
				entity.Property<DateTime?>(e => e.AdAnafcheckDate)
					.HasColumnName("adANAFCheckDate")
					.HasColumnType("datetime");

				// smalldatetime keeps only dates between 1900-01-01 and 2079-06-06 and rounds to
				// the whole minute. For example, 10:15:45 is stored as 10:16, and any date in 2080
				// makes the save fail. AdDateLimit, AdDateState, AdSuppDateLim and AdSuppDateSta
				// share this type.
				entity.Property<DateTime?>(e => e.AdDateInvent)
					.HasColumnName("adDateInvent")
					.HasColumnType("smalldatetime");

				entity.Property<DateTime?>(e => e.AdDateLimit)
					.HasColumnName("adDateLimit")
					.HasColumnType("smalldatetime");

				entity.Property<DateTime?>(e => e.AdDateState)
					.HasColumnName("adDateState")
					.HasColumnType("smalldatetime");

				entity.Property<DateTime?>(e => e.AdFieldDa)
					.HasColumnName("adFieldDA")
					.HasColumnType("datetime");

				entity.Property<DateTime?>(e => e.AdFieldDb)
					.HasColumnName("adFieldDB")
					.HasColumnType("datetime");

				entity.Property<DateTime?>(e => e.AdFieldDc)
					.HasColumnName("adFieldDC")
					.HasColumnType("datetime");

				entity.Property<DateTime?>(e => e.AdFieldDd)
					.HasColumnName("adFieldDD")
					.HasColumnType("datetime");

				entity.Property<DateTime?>(e => e.AdSuppDateLim)
					.HasColumnName("adSuppDateLim")
					.HasColumnType("smalldatetime");

				entity.Property<DateTime?>(e => e.AdSuppDateSta)
					.HasColumnName("adSuppDateSta")
					.HasColumnType("smalldatetime");

				// decimal(5, 2) holds at most three digits before the point and two after, so
				// 999.99 is the largest value and 1000 cannot be stored. The property is
				// non-nullable with no default, so every insert sends its value, which is 0 if it
				// was never set.
				entity.Property<decimal>(e => e.AnAllowedInvShort)
					.HasColumnName("anAllowedInvShort")
					.HasColumnType("decimal(5, 2)");

				entity.Property<int?>(e => e.AnClerk)
					.HasColumnName("anClerk")
					.HasDefaultValueSql("((0))");

				entity.Property<int?>(e => e.AnContactPrsnB)
					.HasColumnName("anContactPrsnB")
					.HasDefaultValueSql("((0))");

				entity.Property<int?>(e => e.AnContactPrsnS)
					.HasColumnName("anContactPrsnS")
					.HasDefaultValueSql("((0))");

				// A non-nullable int with no default is always written, so an unset
				// AnDaysForPayment is saved as 0. AnKm and AnSuppPayDays behave the same way.
				entity.Property<int>(e => e.AnDaysForPayment)
					.HasColumnName("anDaysForPayment");

				// decimal(19, 6) leaves 13 digits before the point and 6 after, so a value such as
				// 1.1234567 loses its seventh fractional digit when saved. All ten AnField columns
				// share this type and, having no default, always send their value.
				entity.Property<decimal>(e => e.AnFieldNa)
					.HasColumnName("anFieldNA")
					.HasColumnType("decimal(19, 6)")
					;

				entity.Property<decimal>(e => e.AnFieldNb)
					.HasColumnName("anFieldNB")
					.HasColumnType("decimal(19, 6)")
					;

				entity.Property<decimal>(e => e.AnFieldNc)
					.HasColumnName("anFieldNC")
					.HasColumnType("decimal(19, 6)")
					;

				entity.Property<decimal>(e => e.AnFieldNd)
					.HasColumnName("anFieldND")
					.HasColumnType("decimal(19, 6)")
					;

				entity.Property<decimal>(e => e.AnFieldNe)
					.HasColumnName("anFieldNE")
					.HasColumnType("decimal(19, 6)")
					;

				entity.Property<decimal>(e => e.AnFieldNf)
					.HasColumnName("anFieldNF")
					.HasColumnType("decimal(19, 6)");

				entity.Property<decimal>(e => e.AnFieldNg)
					.HasColumnName("anFieldNG")
					.HasColumnType("decimal(19, 6)");

				entity.Property<decimal>(e => e.AnFieldNh)
					.HasColumnName("anFieldNH")
					.HasColumnType("decimal(19, 6)");

				entity.Property<decimal>(e => e.AnFieldNi)
					.HasColumnName("anFieldNI")
					.HasColumnType("decimal(19, 6)");

				entity.Property<decimal>(e => e.AnFieldNj)
					.HasColumnName("anFieldNJ")
					.HasColumnType("decimal(19, 6)");

				// A null instalment number on a new row is stored as -1 by the server default, and
				// AnSuppInstalmentNo follows the same rule.
				entity.Property<int?>(e => e.AnInstalmentNo)
					.HasColumnName("anInstalmentNo")
					.HasDefaultValueSql("((-1))");

				entity.Property<int>(e => e.AnKm)
					.HasColumnName("anKm");

				// decimal(19, 14) keeps 14 fractional digits and only 5 before the point, which
				// limits values to -99999.99999999999999 through 99999.99999999999999. AnLongitude
				// uses the same type, and both may be null.
				entity.Property<decimal?>(e => e.AnLatitude)
					.HasColumnName("anLatitude")
					.HasColumnType("decimal(19, 14)");

				// money stores four decimal places, so 12.34567 keeps only four of its fractional
				// digits. As a non-nullable decimal with no default, AnLimit is written as 0 when
				// unset, and AnSuppLimit behaves the same way.
				entity.Property<decimal>(e => e.AnLimit)
					.HasColumnName("anLimit")
					.HasColumnType("money");

				entity.Property<decimal?>(e => e.AnLongitude)
					.HasColumnName("anLongitude")
					.HasColumnType("decimal(19, 14)");

				entity.Property<int?>(e => e.AnMaxDaysPayDelay)
					.HasColumnName("anMaxDaysPayDelay")
					.HasDefaultValueSql("((0))");

				// Because a default is configured, EF treats 0 as "not set" for this non-nullable
				// decimal. A new row whose AnMaxRebate is 0 is inserted without the column and
				// comes back as -1. Only a non-zero value set in code reaches the database on
				// insert. AnMinMargin follows the same rule, and decimal(8, 4) caps both at
				// 9999.9999.
				entity.Property<decimal>(e => e.AnMaxRebate)
					.HasColumnName("anMaxRebate")
					.HasColumnType("decimal(8, 4)")
					.HasDefaultValueSql("((-1))");

				entity.Property<decimal>(e => e.AnMinMargin)
					.HasColumnName("anMinMargin")
					.HasColumnType("decimal(8, 4)")
					.HasDefaultValueSql("((-1))");

				entity.Property<int?>(e => e.AnOrgColor)
					.HasColumnName("anOrgColor");

				// AnRebate shares the decimal(8, 4) type but has no default, so a 0 in code is
				// written as 0, unlike AnMaxRebate.
				entity.Property<decimal>(e => e.AnRebate)
					.HasColumnName("anRebate")
					.HasColumnType("decimal(8, 4)")
					;

				// The nullable AnSubjVar columns default to 0 on the server. A null in code
				// becomes 0 after insert, and EF reads that 0 back into the entity. A null set
				// later on an existing row is written as NULL.
				entity.Property<decimal?>(e => e.AnSubjVar1)
					.HasColumnName("anSubjVar1")
					.HasColumnType("decimal(19, 6)")
					.HasDefaultValueSql("((0))");

				entity.Property<decimal?>(e => e.AnSubjVar10)
					.HasColumnName("anSubjVar10")
					.HasColumnType("decimal(19, 6)")
					.HasDefaultValueSql("((0))");

				entity.Property<decimal?>(e => e.AnSubjVar2)
					.HasColumnName("anSubjVar2")
					.HasColumnType("decimal(19, 6)")
					.HasDefaultValueSql("((0))");

				entity.Property<decimal?>(e => e.AnSubjVar3)
					.HasColumnName("anSubjVar3")
					.HasColumnType("decimal(19, 6)")
					.HasDefaultValueSql("((0))");

				entity.Property<decimal?>(e => e.AnSubjVar4)
					.HasColumnName("anSubjVar4")
					.HasColumnType("decimal(19, 6)")
					.HasDefaultValueSql("((0))");

				entity.Property<decimal?>(e => e.AnSubjVar5)
					.HasColumnName("anSubjVar5")
					.HasColumnType("decimal(19, 6)")
					.HasDefaultValueSql("((0))");

				entity.Property<decimal?>(e => e.AnSubjVar6)
					.HasColumnName("anSubjVar6")
					.HasColumnType("decimal(19, 6)")
					.HasDefaultValueSql("((0))");

				entity.Property<decimal?>(e => e.AnSubjVar7)
					.HasColumnName("anSubjVar7")
					.HasColumnType("decimal(19, 6)")
					.HasDefaultValueSql("((0))");

				entity.Property<decimal?>(e => e.AnSubjVar8)
					.HasColumnName("anSubjVar8")
					.HasColumnType("decimal(19, 6)")
					.HasDefaultValueSql("((0))");

				entity.Property<decimal?>(e => e.AnSubjVar9)
					.HasColumnName("anSubjVar9")
					.HasColumnType("decimal(19, 6)")
					.HasDefaultValueSql("((0))");

				entity.Property<int?>(e => e.AnSuppClerk)
					.HasColumnName("anSuppClerk")
					.HasDefaultValueSql("((0))");

				entity.Property<decimal>(e => e.AnSuppDiscount)
					.HasColumnName("anSuppDiscount")
					.HasColumnType("decimal(19, 6)");

				entity.Property<int?>(e => e.AnSuppInstalmentNo)
					.HasColumnName("anSuppInstalmentNo")
					.HasDefaultValueSql("((-1))");

				entity.Property<decimal>(e => e.AnSuppLimit)
					.HasColumnName("anSuppLimit")
					.HasColumnType("money");

				entity.Property<int>(e => e.AnSuppPayDays)
					.HasColumnName("anSuppPayDays");

				// decimal(15, 2) allows 13 digits before the point and 2 after, and a null on
				// insert becomes 0.
				entity.Property<decimal?>(e => e.AnWarehouseCapacity)
					.HasColumnName("anWarehouseCapacity")
					.HasColumnType("decimal(15, 2)")
					.HasDefaultValueSql("((0))");

				entity.Property<int?>(e => e.AnWorkingDaysInWeek)
					.HasColumnName("anWorkingDaysInWeek")
					.HasDefaultValueSql("((0))");

				entity.Property<int?>(e => e.AnWorkingHours)
					.HasColumnName("anWorkingHours")
					.HasDefaultValueSql("((0))");
				#endregion
				#endregion
				#region relations
				// Each HasOne/WithMany pair makes a subject point at one principal through the
				// named column, while the principal keeps a collection of the subjects that
				// reference it. With no HasPrincipalKey, the column refers to the principal type's
				// primary key. Because a string foreign key can be null, the relationship is
				// optional, and a NULL AcCountry links to nothing.
				entity.HasOne(d => d.AcCountryNavigation)
					.WithMany(p => p.THeSetSubjAcCountryNavigation)
					.HasForeignKey(d => d.AcCountry)
					.HasConstraintName("rtHE_SetSubj_tHE_SetCountry_2");

				// The Inverse… collection on the referenced principal lists every subject whose
				// AcDeptMuni holds that principal's key. The relations through AcMunicipCreditor,
				// AcPayer, AcPayerS, AcSuprCommune and AcSuprDept work the same way. For example,
				// if subject B has AcPayer = 'A', the principal keyed 'A' lists B in
				// InverseAcPayerNavigation once both are loaded.
				entity.HasOne(d => d.AcDeptMuniNavigation)
					.WithMany(p => p.InverseAcDeptMuniNavigation)
					.HasForeignKey(d => d.AcDeptMuni)
					.HasConstraintName("rtHE_SetSubj_tHE_SetSubj_29");

				entity.HasOne(d => d.AcMunicipCreditorNavigation)
					.WithMany(p => p.InverseAcMunicipCreditorNavigation)
					.HasForeignKey(d => d.AcMunicipCreditor)
					.HasConstraintName("rtHE_SetSubj_tHE_SetSubj_30");

				entity.HasOne(d => d.AcParityPostNavigation)
					.WithMany(p => p.THeSetSubjAcParityPostNavigations)
					.HasForeignKey(d => d.AcParityPost)
					.HasConstraintName("rtHE_SetSubj_tHE_SetPostCode_19");

				entity.HasOne(d => d.AcPayerNavigation)
					.WithMany(p => p.InverseAcPayerNavigation)
					.HasForeignKey(d => d.AcPayer)
					.HasConstraintName("rtHE_SetSubj_tHE_SetSubj_10");

				entity.HasOne(d => d.AcPayerSNavigation)
					.WithMany(p => p.InverseAcPayerSNavigation)
					.HasForeignKey(d => d.AcPayerS)
					.HasConstraintName("rtHE_SetSubj_tHE_SetSubj_38");

				// HasPrincipalKey points this foreign key at the principal's AcVatcodePrefix
				// column instead of its primary key, so EF treats that column as an alternate key
				// that must be unique across principals. ClientSetNull gives the database
				// constraint no delete action: any nulling on delete happens only in EF, for
				// dependents it has loaded, and referencing rows it has not loaded make the delete
				// fail at the constraint.
				entity.HasOne(d => d.AcPincodePrefixNavigation)
					.WithMany(p => p.THeSetSubjAcPincodePrefixNavigation)
					.HasPrincipalKey(p => p.AcVatcodePrefix)
					.HasForeignKey(d => d.AcPincodePrefix)
					.OnDelete(DeleteBehavior.ClientSetNull)
					.HasConstraintName("rtHE_SetSubj_tHE_SetCountry_33");

				entity.HasOne(d => d.AcPostNavigation)
					.WithMany(p => p.THeSetSubjAcPostNavigations)
					.HasForeignKey(d => d.AcPost)
					.HasConstraintName("rtHE_SetSubj_tHE_SetPostCode_1");

				entity.HasOne(d => d.AcSuppParityPostNavigation)
					.WithMany(p => p.THeSetSubjAcSuppParityPostNavigations)
					.HasForeignKey(d => d.AcSuppParityPost)
					.HasConstraintName("rtHE_SetSubj_tHE_SetPostCode_21");

				entity.HasOne(d => d.AcSuprCommuneNavigation)
					.WithMany(p => p.InverseAcSuprCommuneNavigation)
					.HasForeignKey(d => d.AcSuprCommune)
					.HasConstraintName("rtHE_SetSubj_tHE_SetSubj_24");

				entity.HasOne(d => d.AcSuprDeptNavigation)
					.WithMany(p => p.InverseAcSuprDeptNavigation)
					.HasForeignKey(d => d.AcSuprDept)
					.HasConstraintName("rtHE_SetSubj_tHE_SetSubj_25");

				// AcVatcodePrefix references the same principal column as AcPincodePrefix, so a
				// subject can reach one principal row through both prefixes or two different rows
				// through each. Unlike AcPincodePrefix, this property is not marked required, and
				// it keeps EF's default delete behaviour.
				entity.HasOne(d => d.AcVatcodePrefixNavigation)
					.WithMany(p => p.THeSetSubjAcVatcodePrefixNavigation)
					.HasPrincipalKey(p => p.AcVatcodePrefix)
					.HasForeignKey(d => d.AcVatcodePrefix)
					.HasConstraintName("rtHE_SetSubj_tHE_SetCountry_23");
				#endregion
				#region index
				// The unique index enforces that no two subjects share an AnQid, which the key on
				// AcSubject does not guarantee. Like every HasIndex here, it matters to schema
				// creation and to the database, not to EF's change tracking.
				entity.HasIndex(e => e.AnQid)
					.HasName("IX_tHE_SetSubj_Id")
					.IsUnique();

				// Column order in a composite index matters. (AcDept, AcSubject) serves lookups
				// that filter on AcDept and then narrow or order by AcSubject, but it cannot seek
				// on AcSubject alone. iHE_SetSubj_Payer is built the same way with AcPayer
				// leading.
				entity.HasIndex(e => new { e.AcDept, e.AcSubject})
					.HasName("iHE_SetSubj_Dept");

				entity.HasIndex(e => new { e.AcPayer, e.AcSubject })
					.HasName("iHE_SetSubj_Payer");

				// Each single-column index below is non-unique, so many subjects may share a
				// value. The string given is the name the index carries in the database.
				entity.HasIndex(e => e.AcAcctClaim)
					.HasName("IX_SetSubj_tDE_SetAccountCo183");

				entity.HasIndex(e => e.AcAcctOblig)
					.HasName("IX_SetSubj_tDE_SetAccountCo184");

				entity.HasIndex(e => e.AcActivityCode)
					.HasName("idx_tHE_SetSubj_15");

				entity.HasIndex(e => e.AcCountry)
					.HasName("idx_tHE_SetSubj_7");

				entity.HasIndex(e => e.AcCurrency)
					.HasName("idx_tHE_SetSubj_12");

				entity.HasIndex(e => e.AcDelivery)
					.HasName("idx_tHE_SetSubj_14");

				entity.HasIndex(e => e.AcDeptMuni)
					.HasName("ix_FK_acDeptMuni");

				entity.HasIndex(e => e.AcMunicipCode)
					.HasName("iHE_SetSubj_MunicipCode");

				entity.HasIndex(e => e.AcMunicipCreditor)
					.HasName("IX_SetSubj_tHE_SetSubj_3073");

				entity.HasIndex(e => e.AcParity)
					.HasName("idx_tHE_SetSubj_22");

				entity.HasIndex(e => e.AcParityPost)
					.HasName("idx_tHE_SetSubj_23");

				entity.HasIndex(e => e.AcPayLoc)
					.HasName("idx_tHE_SetSubj_32");

				entity.HasIndex(e => e.AcPayMethod)
					.HasName("idx_tHE_SetSubj_13");

				entity.HasIndex(e => e.AcPerInv)
					.HasName("ix_FK_acPerInv");

				entity.HasIndex(e => e.AcPost)
					.HasName("idx_tHE_SetSubj_6");

				entity.HasIndex(e => e.AcSetOfInterestRates)
					.HasName("idx_tHE_SetSubj_21");

				entity.HasIndex(e => e.AcSkis)
					.HasName("idx_tHE_SetSubj_26");

				entity.HasIndex(e => e.AcStatement)
					.HasName("idx_tHE_SetSubj_8");

				entity.HasIndex(e => e.AcSubjTypeBuyer)
					.HasName("ix_FK_acSubjTypeBuyer");

				entity.HasIndex(e => e.AcSubjTypeSupp)
					.HasName("ix_FK_acSubjTypeSupp");

				entity.HasIndex(e => e.AcSuppCurr)
					.HasName("ix_FK_acSuppCurr");

				entity.HasIndex(e => e.AcSuppDelivery)
					.HasName("ix_FK_acSuppDelivery");

				entity.HasIndex(e => e.AcSuppParity)
					.HasName("ix_FK_acSuppParity");

				entity.HasIndex(e => e.AcSuppParityPost)
					.HasName("ix_FK_acSuppParityPost");

				entity.HasIndex(e => e.AcSuppPayMet)
					.HasName("ix_FK_acSuppPayMet");

				entity.HasIndex(e => e.AcSuppPerInv)
					.HasName("ix_FK_acSuppPerInv");

				entity.HasIndex(e => e.AcSuppStatement)
					.HasName("ix_FK_acSuppStatement");

				entity.HasIndex(e => e.AcSuprCommune)
					.HasName("ix_FK_acSuprCommune");

				entity.HasIndex(e => e.AcSuprDept)
					.HasName("ix_FK_acSuprDept");

				// Indexing a foreign-key column such as AcVatcodePrefix lets the database find
				// referencing subjects without scanning the table. The same applies when it checks
				// the constraint on deletion of a principal.
				entity.HasIndex(e => e.AcVatcodePrefix)
					.HasName("idx_tHE_SetSubj_27");

				entity.HasIndex(e => e.AcXmldocType)
					.HasName("IX_tHE_SetSubj_38");

				entity.HasIndex(e => e.AnClerk)
					.HasName("idx_tHE_SetSubj_11");

				entity.HasIndex(e => e.AnSuppClerk)
					.HasName("ix_FK_anSuppClerk");

				// AcWarehouse leads and AcStockManage follows, so a filter on both, or on
				// AcWarehouse alone, can seek on this index.
				entity.HasIndex(e => new { e.AcWarehouse, e.AcStockManage })
					.HasName("IX_tHE_SetSubj_Warehouse");

				// Only filters that start with the leading AcStockManage column can seek on this
				// five-column index. AcSubject comes last, so rows with equal stock settings are
				// kept in subject order within it.
				entity.HasIndex(e => new { e.AcStockManage, e.AcDispDoc, e.AcStockValue, e.AcStockRetailValue, e.AcSubject })
					.HasName("iHE_SetSubj_StockManageName");
				#endregion
			});

			#endregion
			#region key region
			// THeSetSubjCis is keyed by its string AcSkis, which is up to 7 characters, the same
			// length as the AcSkis and AcSkis2 columns of THeSetSubj. Like THeSetSubj, it also
			// carries a database-generated AnQid with its own unique index.
			modelBuilder.Entity<THeSetSubjCis>(entity =>
			{
				entity.HasKey(e => e.AcSkis);

				entity.ToTable("tHE_SetSubjCIS");

				#region Common fields
				entity.Property<DateTime?>(e => e.AdTimeIns)
					.HasColumnName("adTimeIns")
					.HasColumnType("datetime")
					.HasDefaultValueSql("(getdate())");

				entity.Property<DateTime?>(e => e.AdTimeChg)
					.HasColumnName("adTimeChg")
					.HasColumnType("datetime")
					.HasDefaultValueSql("(getdate())");

				entity.Property<int?>(e => e.AnUserIns)
					.HasColumnName("anUserIns")
					.HasDefaultValueSql("((0))");

				entity.Property<int?>(e => e.AnUserChg)
					.HasColumnName("anUserChg")
					.HasDefaultValueSql("((0))");

				// Here the property type is inferred from AnQid instead of being given as
				// Property<T>; the resulting mapping is the same.
				entity.Property(e => e.AnQid).HasColumnName("anQId")
					.ValueGeneratedOnAdd();
				#endregion
				#region THeSetSubjCis
				entity.Property<string>(e => e.AcSkis)
					.HasColumnName("acSKIS")
					.HasMaxLength(7)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcName)
					.HasColumnName("acName")
					.HasMaxLength(50)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcName2)
					.HasColumnName("acName2")
					.HasMaxLength(255)
					.HasDefaultValueSql("('')");

				// A one-byte varchar flag: a null on insert is stored as 'F' through the default.
				entity.Property<string>(e => e.AcIsSfr)
					.HasColumnName("acIsSFR")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('F')");
				#endregion
				#region index
				entity.HasIndex(e => e.AnQid)
					.HasName("IX_tHE_SetSubjCIS_Id")
					.IsUnique();
				#endregion
			});
			#endregion
			#region key region
			// THeSetSubjNace uses the 15-character AcActivityCode as its key. That matches the
			// length of THeSetSubj.AcActivityCode, which is indexed on that side as
			// idx_tHE_SetSubj_15.
			modelBuilder.Entity<THeSetSubjNace>(entity =>
			{
				entity.HasKey(e => e.AcActivityCode);

				entity.ToTable("tHE_SetSubjNACE");
				
				// AnQid is mapped before the common fields here and after them in the other
				// blocks; the order of property calls inside the lambda does not change the
				// resulting model.
				entity.Property(e => e.AnQid).HasColumnName("anQId")
					.ValueGeneratedOnAdd();
				#region Common fields
				entity.Property<DateTime?>(e => e.AdTimeIns)
					.HasColumnName("adTimeIns")
					.HasColumnType("datetime")
					.HasDefaultValueSql("(getdate())");

				entity.Property<DateTime?>(e => e.AdTimeChg)
					.HasColumnName("adTimeChg")
					.HasColumnType("datetime")
					.HasDefaultValueSql("(getdate())");

				entity.Property<int?>(e => e.AnUserIns)
					.HasColumnName("anUserIns")
					.HasDefaultValueSql("((0))");

				entity.Property<int?>(e => e.AnUserChg)
					.HasColumnName("anUserChg")
					.HasDefaultValueSql("((0))");
				#endregion
				#region THeSetSubjNace
				entity.Property<string>(e => e.AcActivityCode)
					.HasColumnName("acActivityCode")
					.HasMaxLength(15)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcName)
					.HasColumnName("acName")
					.HasMaxLength(200)
					.HasDefaultValueSql("('')");

				entity.Property<string>(e => e.AcActivityField)
					.HasColumnName("acActivityField")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('')");

				// No default is set, so a new THeSetSubjNace row without this value keeps NULL,
				// whereas AcActivityField is filled by its server default.
				entity.Property<string>(e => e.AcIsSubsidised)
					.HasColumnName("acIsSubsidised")
					.HasMaxLength(1)
					.IsUnicode(false);
				#endregion
				#region index
				// As in the other blocks, the generated AnQid is kept distinct by a unique index,
				// because the key is a different column.
				entity.HasIndex(e => e.AnQid)
					.HasName("IX_tHE_SetSubjNACE_Id")
					.IsUnique();
				#endregion
			});
			#endregion
			#region key region
			// Like THeSetSubjType, THeSetSubjRemark, THeWebShop and TMnSetECommerceParameters get
			// only a key on AnQid and a table name in this method; none of their columns are
			// configured here.
			modelBuilder.Entity<THeSetSubjRemark>(entity =>
			{
				entity.HasKey(e => e.AnQid);

				entity.ToTable("tHE_SetSubjRemark");
			});
			#endregion
			#region key region
			modelBuilder.Entity<THeWebShop>(entity =>
			{
				entity.HasKey(e => e.AnQid);

				entity.ToTable("tHE_WebShop");
			});
			#endregion
			#region key region
			// ToTable gives only a table name and no schema, so this table, like the others in the
			// method, falls under the model's default schema.
			modelBuilder.Entity<TMnSetECommerceParameters>(entity =>
			{
				entity.HasKey(e => e.AnQid);

				entity.ToTable("tMN_SetECommerceParameters");
			});
			#endregion
		}
	}
}
