-- Our bank accounts for pay orders, with their balances and the amounts paid, sent and selected,
-- as the table lHE_PayOrderOPBank (the LHePayOrderOPBank rows) holds them.
SELECT b.anNo AS AnNo,
       b.acBank AS AcBank,
       b.acTr AS AcTr,
       b.acPriority AS AcPriority,
       b.acUsePriority AS AcUsePriority,
       b.adDate AS AdDate,
       b.anZacSt AS AnZacSt,
       b.anIzplacila AS AnIzplacila,
       b.anStanje AS AnStanje,
       b.acKreiraj AS AcKreiraj,
       b.anSent AS AnSent,
       b.anSelected AS AnSelected,
       b.acBlocked AS AcBlocked,
       b.acCurrency AS AcCurrency,
       b.anPayOrdLimit AS AnPayOrdLimit
FROM lHE_PayOrderOPBank b
ORDER BY b.anNo
