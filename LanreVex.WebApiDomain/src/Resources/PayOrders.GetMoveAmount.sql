-- The amount of the move @AcKey that a pay order pays: its amount for payment.
SELECT m.anForPay AS DecimalValue
FROM tHE_Move m
WHERE m.acKey = @AcKey
