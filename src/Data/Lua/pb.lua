-- The protobuf wire format the Lua layer's messages are in: the responses C# hands over as raw
-- bytes (OnProtobufCallBack, for the ids in LuaCareResponseConfig) are read into their fields by
-- number, and a request's own fields (after rqData) are written for LuaNetWorkManager.SendRequest.
pb = {}

local function readVarint(bytes, pos)
    local value, shift = 0, 0
    repeat
        local b = bytes:byte(pos)
        value = value | ((b & 0x7f) << shift)
        shift = shift + 7
        pos = pos + 1
    until b < 0x80
    return value, pos
end

-- A message: for each field number the list of its values, numbers for varints and fixed
-- values, strings for length-delimited ones (text, bytes or a message inside).
function pb.decode(bytes)
    local fields, pos = {}, 1
    while pos <= #bytes do
        local key
        key, pos = readVarint(bytes, pos)
        local number, wire, value = key >> 3, key & 7, nil
        if wire == 0 then
            value, pos = readVarint(bytes, pos)
        elseif wire == 1 then
            value, pos = string.unpack("<i8", bytes, pos)
        elseif wire == 2 then
            local length
            length, pos = readVarint(bytes, pos)
            value, pos = bytes:sub(pos, pos + length - 1), pos + length
        elseif wire == 5 then
            value, pos = string.unpack("<i4", bytes, pos)
        else
            error("protobuf wire type " .. wire .. " at " .. pos)
        end
        fields[number] = fields[number] or {}
        table.insert(fields[number], value)
    end
    return fields
end

-- The last value of a field, or the default where the message leaves it out.
function pb.get(fields, number, default)
    local values = fields[number]
    if values == nil then
        return default
    end
    return values[#values]
end

-- A repeated message field, each entry decoded.
function pb.list(fields, number)
    local list = {}
    for _, bytes in ipairs(fields[number] or {}) do
        table.insert(list, pb.decode(bytes))
    end
    return list
end

local function writeVarint(out, value)
    repeat
        local b = value & 0x7f
        value = value >> 7
        if value ~= 0 then
            b = b | 0x80
        end
        table.insert(out, string.char(b))
    until value == 0
end

-- Fields given as a list of { number, value }: integers and booleans as varints, strings as
-- length-delimited.
function pb.encode(fields)
    local out = {}
    for _, field in ipairs(fields) do
        local number, value = field[1], field[2]
        if type(value) == "string" then
            writeVarint(out, number << 3 | 2)
            writeVarint(out, #value)
            table.insert(out, value)
        else
            writeVarint(out, number << 3)
            writeVarint(out, value == true and 1 or value == false and 0 or math.tointeger(value))
        end
    end
    return table.concat(out)
end

-- A request of the Lua layer, its own fields after rqData.
function pb.send(requestId, fields, showMask)
    LuaNetWorkManager.SendRequest(requestId, pb.encode(fields or {}), showMask ~= false)
end
