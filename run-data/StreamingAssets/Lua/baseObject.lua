-- baseObject: the base of the game's Lua objects: a class made with baseObject.New(base) gets its base's
-- functions, and obj = Class.Create(...) runs Class.Ctor on a new object.
baseObject = baseObject or {}

function baseObject.New(base)
    local class = {}
    class.__index = class
    setmetatable(class, { __index = base or baseObject })
    return class
end

function baseObject.Create(class, ...)
    local obj = setmetatable({}, class)
    if obj.Ctor then
        obj:Ctor(...)
    end
    return obj
end

function baseObject.Init()
end

function baseObject.Reset()
end
