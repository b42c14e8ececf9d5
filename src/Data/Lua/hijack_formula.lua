-- What an attacker can take from a city: the stock above the protection limit plus what waits
-- to be collected.
hijackFormula = {}

function hijackFormula.CalculateHijackRescource(unprotected, collectable)
    return unprotected + collectable + 0.0
end
