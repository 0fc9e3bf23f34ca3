/* Stand-in for System.Data.SQLite's native SQLite.Interop.dll, which ships for Windows and
   linux-x64 only. It gives the "_interop" entry points that System.Data.SQLite calls over the
   system's libsqlite3; the plain sqlite3_* entry points resolve to libsqlite3 itself. */
#include <string.h>
#include <sqlite3.h>

#define TEXT_OF(call, len) const char *s = (const char *)(call); *len = s ? (int)strlen(s) : 0; return s;
#define TEXT16_OF(call, bytes) const void *s = (call); *len = s ? (bytes) : 0; return s;

static int utf16_bytes(const void *s)
{
    const unsigned short *p = s;
    while (*p) p++;
    return (int)((const char *)p - (const char *)s);
}

static void last_rows_affected(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
    sqlite3_result_int(ctx, sqlite3_changes(sqlite3_context_db_handle(ctx)));
}

int sqlite3_open_interop(const char *file, const char *vfs, int flags, int extFuncs, sqlite3 **db)
{
    int rc = sqlite3_open_v2(file, db, flags, vfs);
    if (rc == SQLITE_OK)
        rc = sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, 0, last_rows_affected, 0, 0);
    return rc;
}

int sqlite3_open16_interop(const char *file, const char *vfs, int flags, int extFuncs, sqlite3 **db)
{
    int rc = sqlite3_open_interop(file, vfs, flags, extFuncs, db);
    if (rc == SQLITE_OK && *db)
        sqlite3_exec(*db, "PRAGMA encoding = \"UTF-16\"", 0, 0, 0);
    return rc;
}

int sqlite3_close_interop(sqlite3 *db) { return sqlite3_close_v2(db); }
int sqlite3_changes_interop(sqlite3 *db) { return sqlite3_changes(db); }
int sqlite3_finalize_interop(sqlite3_stmt *stmt) { return sqlite3_finalize(stmt); }
int sqlite3_reset_interop(sqlite3_stmt *stmt) { return sqlite3_reset(stmt); }
int sqlite3_backup_finish_interop(sqlite3_backup *backup) { return sqlite3_backup_finish(backup); }
int sqlite3_blob_close_interop(sqlite3_blob *blob) { return sqlite3_blob_close(blob); }
int sqlite3_malloc_size_interop(void *p) { return (int)sqlite3_msize(p); }

/* An encryption key is refused, but an empty one asks for none. */
int sqlite3_key(sqlite3 *db, const void *key, int n) { return n == 0 ? SQLITE_OK : SQLITE_ERROR; }

int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int n, sqlite3_stmt **stmt, const char **tail, int *tailBytes)
{
    int rc = sqlite3_prepare_v2(db, sql, n, stmt, tail);
    *tailBytes = *tail ? n - (int)(*tail - sql) : 0;
    return rc;
}

int sqlite3_create_function_interop(sqlite3 *db, const char *name, int nArgs, int textRep, void *user,
    void (*func)(sqlite3_context *, int, sqlite3_value **), void (*step)(sqlite3_context *, int, sqlite3_value **),
    void (*final)(sqlite3_context *), int needCollSeq)
{
    return sqlite3_create_function(db, name, nArgs, textRep, user, func, step, final);
}

int sqlite3_table_column_metadata_interop(sqlite3 *db, const char *dbName, const char *table, const char *column,
    const char **type, const char **collSeq, int *notNull, int *primaryKey, int *autoInc, int *typeLen, int *collSeqLen)
{
    int rc = sqlite3_table_column_metadata(db, dbName, table, column, type, collSeq, notNull, primaryKey, autoInc);
    *typeLen = *type ? (int)strlen(*type) : 0;
    *collSeqLen = *collSeq ? (int)strlen(*collSeq) : 0;
    return rc;
}

const char *sqlite3_errmsg_interop(sqlite3 *db, int *len) { TEXT_OF(sqlite3_errmsg(db), len) }
const char *sqlite3_column_name_interop(sqlite3_stmt *st, int i, int *len) { TEXT_OF(sqlite3_column_name(st, i), len) }
const char *sqlite3_column_decltype_interop(sqlite3_stmt *st, int i, int *len) { TEXT_OF(sqlite3_column_decltype(st, i), len) }
const char *sqlite3_column_text_interop(sqlite3_stmt *st, int i, int *len) { TEXT_OF(sqlite3_column_text(st, i), len) }
const char *sqlite3_column_database_name_interop(sqlite3_stmt *st, int i, int *len) { TEXT_OF(sqlite3_column_database_name(st, i), len) }
const char *sqlite3_column_table_name_interop(sqlite3_stmt *st, int i, int *len) { TEXT_OF(sqlite3_column_table_name(st, i), len) }
const char *sqlite3_column_origin_name_interop(sqlite3_stmt *st, int i, int *len) { TEXT_OF(sqlite3_column_origin_name(st, i), len) }
const char *sqlite3_bind_parameter_name_interop(sqlite3_stmt *st, int i, int *len) { TEXT_OF(sqlite3_bind_parameter_name(st, i), len) }
const char *sqlite3_value_text_interop(sqlite3_value *v, int *len) { TEXT_OF(sqlite3_value_text(v), len) }

const void *sqlite3_column_name16_interop(sqlite3_stmt *st, int i, int *len) { TEXT16_OF(sqlite3_column_name16(st, i), utf16_bytes(s)) }
const void *sqlite3_column_decltype16_interop(sqlite3_stmt *st, int i, int *len) { TEXT16_OF(sqlite3_column_decltype16(st, i), utf16_bytes(s)) }
const void *sqlite3_column_text16_interop(sqlite3_stmt *st, int i, int *len) { TEXT16_OF(sqlite3_column_text16(st, i), sqlite3_column_bytes16(st, i)) }
const void *sqlite3_column_database_name16_interop(sqlite3_stmt *st, int i, int *len) { TEXT16_OF(sqlite3_column_database_name16(st, i), utf16_bytes(s)) }
const void *sqlite3_column_table_name16_interop(sqlite3_stmt *st, int i, int *len) { TEXT16_OF(sqlite3_column_table_name16(st, i), utf16_bytes(s)) }
const void *sqlite3_column_origin_name16_interop(sqlite3_stmt *st, int i, int *len) { TEXT16_OF(sqlite3_column_origin_name16(st, i), utf16_bytes(s)) }
const void *sqlite3_value_text16_interop(sqlite3_value *v, int *len) { TEXT16_OF(sqlite3_value_text16(v), sqlite3_value_bytes16(v)) }

const char *interop_libversion(void) { return sqlite3_libversion(); }
const char *interop_sourceid(void) { return sqlite3_sourceid(); }
int interop_compileoption_used(const char *name) { return sqlite3_compileoption_used(name); }
const char *interop_compileoption_get(int n) { return sqlite3_compileoption_get(n); }
