/*
 * Stand-in for SQLite.Interop.dll, the native half of System.Data.SQLite 1.0.115.5, which ships
 * for x64 only; built on Arm64 against Debian's libsqlite3. Each export, named as the managed
 * assembly imports it (the EntryPoint of a DllImport on UnsafeNativeMethods), hands on to the
 * libsqlite3 function that the managed method is named after; two SQL functions that the EF6
 * provider's SQL calls and libsqlite3 lacks are added.
 */
#include <sqlite3.h>
#include <stdint.h>
#include <string.h>

/* Text results of the *_interop entry points also give their length in bytes. */
static const char *with_len(const char *p, int *len)
{
    *len = p ? (int)strlen(p) : 0;
    return p;
}

/* last_rows_affected(): rows changed by the last INSERT, UPDATE or DELETE. */
static void last_rows_affected(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
    sqlite3_result_int64(ctx, sqlite3_changes(sqlite3_context_db_handle(ctx)));
}

/* CHARINDEX(find, text): 1-based position of find in text in UTF-8 characters, 0 if absent. */
static void charindex(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
    const char *find = (const char *)sqlite3_value_text(argv[0]);
    const char *text = (const char *)sqlite3_value_text(argv[1]);
    if (!find || !text) {
        sqlite3_result_null(ctx);
        return;
    }
    const char *hit = strstr(text, find);
    int position = 0;
    for (const char *p = text; hit && p <= hit; p++)
        position += (*p & 0xC0) != 0x80;
    sqlite3_result_int(ctx, position);
}

int SIfcfad09d1b0a60ec(const char *name, const char *vfs, int flags, int ext, sqlite3 **db)
{
    int rc = sqlite3_open_v2(name, db, flags, vfs);
    if (rc == SQLITE_OK && ext) {
        sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, 0, last_rows_affected, 0, 0);
        sqlite3_create_function(*db, "CHARINDEX", 2, SQLITE_UTF8, 0, charindex, 0, 0);
    }
    return rc;
}

int SIa1d7e21a548b910c(sqlite3 *db) { return sqlite3_close_v2(db); }

int SIdca7c218fe9393fb(sqlite3 *db, const char *sql, int n, sqlite3_stmt **stmt, const char **rest, int *nrest)
{
    int rc = sqlite3_prepare_v2(db, sql, n, stmt, rest);
    *nrest = n - (int)(*rest - sql);
    return rc;
}

int SIa069da76968b7553(int op, void *a, void *b)
{
    return op == SQLITE_CONFIG_LOG ? sqlite3_config(op, a, b) : sqlite3_config(op, (int)(intptr_t)a);
}

const char *SI9bf461db9bf83c22(sqlite3 *db, int *len) { return with_len(sqlite3_errmsg(db), len); }
int SI00b5de0dbe05adc8(void) { return sqlite3_libversion_number(); }
int SI8e33e5864c547f3f(sqlite3 *db, int ms) { return sqlite3_busy_timeout(db, ms); }
void SI0a8f1a0337a9feb7(sqlite3 *db, int ops, int (*f)(void *), void *p) { sqlite3_progress_handler(db, ops, f, p); }
void *SI2c7820fd77bf7594(sqlite3 *db, void *f, void *p) { return (void *)(intptr_t)sqlite3_set_authorizer(db, f, p); }
void SI4ceb9ee614df7639(sqlite3 *db, int (*f)(void *, int), void *p) { sqlite3_busy_handler(db, f, p); }
void *SI546abd8b90c0f48d(sqlite3 *db, void *f, void *p) { return sqlite3_update_hook(db, f, p); }
void *SIea4313bfab0cfe57(sqlite3 *db, void *f, void *p) { return sqlite3_rollback_hook(db, f, p); }
void *SIfd52d1389825aac4(sqlite3 *db, void *f, void *p) { return sqlite3_commit_hook(db, f, p); }
int SI31a566678d8c54ab(sqlite3_stmt *s) { return sqlite3_bind_parameter_count(s); }
void *SI3f8b1cdb4dc92eff(sqlite3 *db, unsigned mask, void *f, void *p) { return (void *)(intptr_t)sqlite3_trace_v2(db, mask, f, p); }
const char *SIdfd4d81e1791b463(int rc) { return sqlite3_errstr(rc); }
int SIdbbe1b52f304f379(sqlite3_stmt *s) { return sqlite3_finalize(s); }
int SIf8ee6276be88ce12(sqlite3_stmt *s) { return sqlite3_column_count(s); }
int SI7a4943591207dd14(sqlite3_stmt *s) { return sqlite3_reset(s); }
int SI9c6d7cd7b7d38055(sqlite3_stmt *s) { return sqlite3_step(s); }
int SI6e6c544c028b2de9(sqlite3 *db) { return sqlite3_changes(db); }
const char *SI64119fb980b7e962(sqlite3_stmt *s, int i, int *len) { return with_len(sqlite3_column_name(s, i), len); }
const char *SI8dd2c969f2a6a31e(sqlite3_stmt *s, int i, int *len) { return with_len(sqlite3_column_decltype(s, i), len); }
const char *SIa9b758d3ae2e9aea(sqlite3_stmt *s, int i, int *len) { return with_len(sqlite3_bind_parameter_name(s, i), len); }
const unsigned char *SIe2cb515ade8c0235(sqlite3_stmt *s, int i, int *len)
{
    const unsigned char *p = sqlite3_column_text(s, i);
    *len = sqlite3_column_bytes(s, i);
    return p;
}
int SI4983499b64278231(sqlite3_stmt *s, int i) { return sqlite3_column_type(s, i); }
sqlite3_int64 SIf8364af380546f2d(sqlite3_stmt *s, int i) { return sqlite3_column_int64(s, i); }
int SI46481015c7f49c68(sqlite3_stmt *s, int i, sqlite3_int64 v) { return sqlite3_bind_int64(s, i, v); }
int SIde347320a2d725fa(sqlite3_stmt *s, int i, int v) { return sqlite3_bind_int(s, i, v); }
int SI2bc16556d60ccfcd(sqlite3_stmt *s, int i, const char *v, int n, void (*d)(void *)) { return sqlite3_bind_text(s, i, v, n, d); }
int SI3d45b939740dff51(sqlite3 *db) { return sqlite3_get_autocommit(db); }
int SIb4089165600bb7f5(sqlite3_stmt *s) { return sqlite3_stmt_readonly(s); }
int SIbff6307869d58daf(sqlite3_stmt *s, int i) { return sqlite3_column_int(s, i); }
