// The game's files name the map file types as tools.MapData.X, as MapData.X after a using of tools,
// and as PointType, ReqMap and ReqMapItem without a using of tools.MapData; these aliases make all
// of them the types of namespace tools.MapData.
global using MapData = tools.MapData;
global using PointType = tools.MapData.PointType;
global using ReqMap = tools.MapData.ReqMap;
global using ReqMapItem = tools.MapData.ReqMapItem;
