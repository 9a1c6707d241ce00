/*
 * Stand-in for SQLite's encryption codec, which can't be had here (Debian's libsqlite3 has none).
 * System.Data.SQLite calls sqlite3_key when a connection string has "password=" (the voice settings read of
 * SoundApp's frmVoiceCreate). This one encrypts nothing and accepts any key, so such a database is a plain
 * SQLite file. 002_TS500PC/System.Data.SQLite.dll.config sends only sqlite3_key here; every other call goes to
 * Debian's libsqlite3. The 002 project builds it with gcc into libsqlite3_key.so beside System.Data.SQLite.dll.
 */
int sqlite3_key(void *db, const void *key, int length)
{
    (void)db;
    (void)key;
    (void)length;
    return 0; /* SQLITE_OK */
}
