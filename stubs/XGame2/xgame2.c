// Stand-in of the native XGame2 library: the actor attribute store ActorAttribute.cs calls.
// Each slot (handed out by CreateActorAttribute: 1, 2, 3, ..., never 0 or reused) keeps an open-addressing hash map of
// (attribute type, attribute slot) -> 8-byte value. Values are stored as raw bits, so a value read
// back with the type it was written with is returned unchanged; a key never set reads as 0.
// Setters/getters return 0 (false) for an unknown or released slot, 1 (true) otherwise.
// Not thread-safe, like the game's single-threaded callers.

#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#if defined(_WIN32)
#define XG_EXPORT __declspec(dllexport)
#else
#define XG_EXPORT __attribute__((visibility("default")))
#endif

typedef struct
{
    int32_t type;
    int32_t slot;
    uint64_t bits;
    int used;
} Entry;

typedef struct
{
    int alive;
    size_t count;
    size_t capacity; /* power of two, 0 when empty */
    Entry *entries;
} Store;

static Store *g_stores = NULL;  /* index = slot id - 1 */
static size_t g_storeCount = 0; /* ids handed out so far; ids are never reused */
static size_t g_storeCapacity = 0;

static size_t hash_key(int32_t type, int32_t slot)
{
    uint64_t h = ((uint64_t)(uint32_t)type << 32) | (uint32_t)slot;
    h ^= h >> 33;
    h *= 0xff51afd7ed558ccdULL;
    h ^= h >> 33;
    return (size_t)h;
}

static Store *find_store(uint32_t id)
{
    if (id == 0 || id > g_storeCount)
        return NULL;
    Store *s = &g_stores[id - 1];
    return s->alive ? s : NULL;
}

static void free_store(Store *s)
{
    free(s->entries);
    s->entries = NULL;
    s->count = 0;
    s->capacity = 0;
    s->alive = 0;
}

static Entry *lookup(Store *s, int32_t type, int32_t slot)
{
    if (s->capacity == 0)
        return NULL;
    size_t mask = s->capacity - 1;
    for (size_t i = hash_key(type, slot) & mask;; i = (i + 1) & mask)
    {
        Entry *e = &s->entries[i];
        if (!e->used)
            return NULL;
        if (e->type == type && e->slot == slot)
            return e;
    }
}

static int grow(Store *s)
{
    size_t newCap = s->capacity ? s->capacity * 2 : 16;
    Entry *newEntries = (Entry *)calloc(newCap, sizeof(Entry));
    if (!newEntries)
        return 0;
    for (size_t j = 0; j < s->capacity; ++j)
    {
        Entry *old = &s->entries[j];
        if (!old->used)
            continue;
        size_t i = hash_key(old->type, old->slot) & (newCap - 1);
        while (newEntries[i].used)
            i = (i + 1) & (newCap - 1);
        newEntries[i] = *old;
    }
    free(s->entries);
    s->entries = newEntries;
    s->capacity = newCap;
    return 1;
}

static int store_set(uint32_t id, int32_t type, int32_t slot, uint64_t bits)
{
    Store *s = find_store(id);
    if (!s)
        return 0;
    Entry *e = lookup(s, type, slot);
    if (e)
    {
        e->bits = bits;
        return 1;
    }
    if ((s->count + 1) * 4 > s->capacity * 3 && !grow(s))
        return 0;
    size_t mask = s->capacity - 1;
    size_t i = hash_key(type, slot) & mask;
    while (s->entries[i].used)
        i = (i + 1) & mask;
    s->entries[i].type = type;
    s->entries[i].slot = slot;
    s->entries[i].bits = bits;
    s->entries[i].used = 1;
    s->count++;
    return 1;
}

static int store_get(uint32_t id, int32_t type, int32_t slot, uint64_t *bits)
{
    Store *s = find_store(id);
    if (!s)
        return 0;
    Entry *e = lookup(s, type, slot);
    *bits = e ? e->bits : 0;
    return 1;
}

XG_EXPORT uint32_t CreateActorAttribute(void)
{
    if (g_storeCount == UINT32_MAX)
        return 0;
    if (g_storeCount == g_storeCapacity)
    {
        size_t newCap = g_storeCapacity ? g_storeCapacity * 2 : 64;
        Store *p = (Store *)realloc(g_stores, newCap * sizeof(Store));
        if (!p)
            return 0;
        g_stores = p;
        g_storeCapacity = newCap;
    }
    Store *s = &g_stores[g_storeCount++];
    memset(s, 0, sizeof(Store));
    s->alive = 1;
    return (uint32_t)g_storeCount;
}

XG_EXPORT void ReleaseActorAttribute(uint32_t nSlotID)
{
    Store *s = find_store(nSlotID);
    if (s)
        free_store(s);
}

/* Frees every slot's values; ids already handed out stay taken (and now fail). */
XG_EXPORT void ReleaseAllActorAttributes(void)
{
    for (size_t i = 0; i < g_storeCount; ++i)
        free_store(&g_stores[i]);
}

#define XG_ACCESSORS(Name, CType)                                                             \
    XG_EXPORT int32_t SetActor##Name##Attribute(uint32_t nSlot, int32_t nAttributeType,       \
                                                int32_t nAttributeSlot, CType nValue)         \
    {                                                                                         \
        uint64_t bits = 0;                                                                    \
        memcpy(&bits, &nValue, sizeof(CType));                                                \
        return store_set(nSlot, nAttributeType, nAttributeSlot, bits);                        \
    }                                                                                         \
    XG_EXPORT int32_t GetActor##Name##Attribute(uint32_t nSlotID, int32_t nAttributeType,     \
                                                int32_t nAttributeSlot, CType *pValue)        \
    {                                                                                         \
        uint64_t bits;                                                                        \
        if (!pValue || !store_get(nSlotID, nAttributeType, nAttributeSlot, &bits))            \
            return 0;                                                                         \
        memcpy(pValue, &bits, sizeof(CType));                                                 \
        return 1;                                                                             \
    }

XG_ACCESSORS(Int, int32_t)
XG_ACCESSORS(UInt, uint32_t)
XG_ACCESSORS(Long, int64_t)
XG_ACCESSORS(ULong, uint64_t)
XG_ACCESSORS(Float, float)
XG_ACCESSORS(Double, double)
