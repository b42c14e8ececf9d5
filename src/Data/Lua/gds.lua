-- The design tables: GDSMgr hands over each table's CSV text by file name once C# has read it.
GDSData = {}

function gdsInitCallback(name, text)
    GDSData[name] = text
end
