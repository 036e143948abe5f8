/*
 * Stand-in for the Windows DLLs that the Melroro programs call through P/Invoke
 * (mapped by the <dllmap> entries of each assembly's .dll.config):
 *   crypto.dll   - Encrypt/Decrypt, Encrypt_* and Decrypt_*, Generate_MD: real AES and
 *                  digests through OpenSSL's libcrypto (enum values of CryptoTypes.cs)
 *   deflate.dll  - c_compress/c_uncompress: real zlib streams
 *   kernel32.dll - FlushFileBuffers (fsync of the file descriptor that Mono hands as
 *                  the handle); GetCurrentProcess (plain stand-in)
 *   WinLockDll.dll, user32.dll, advapi32.dll, shfolder.dll - desktop-shell and
 *                  shutdown functions: plain stand-ins that change nothing.
 * Only the members that the programs call are here.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <openssl/evp.h>
#include <zlib.h>

typedef struct {
    uint8_t symmetricAlgorithm, symmetricAlgorithmMode, keyLength, IVLength;
    uint8_t IV[64];
    void *data;
} CIPHER_CTX;

/* SymmetricAlgorithm: 4 AES_128, 5 AES_192, 6 AES_256; mode: 1 ECB, 2 CBC, 3 OFB, 4 CFB */
static const EVP_CIPHER *cipher_of(uint8_t alg, uint8_t mode)
{
    static const EVP_CIPHER *(*const table[3][4])(void) = {
        { EVP_aes_128_ecb, EVP_aes_128_cbc, EVP_aes_128_ofb, EVP_aes_128_cfb128 },
        { EVP_aes_192_ecb, EVP_aes_192_cbc, EVP_aes_192_ofb, EVP_aes_192_cfb128 },
        { EVP_aes_256_ecb, EVP_aes_256_cbc, EVP_aes_256_ofb, EVP_aes_256_cfb128 } };
    if (alg < 4 || alg > 6 || mode < 1 || mode > 4) return NULL;
    return table[alg - 4][mode - 1]();
}

static int cipher_init(CIPHER_CTX *ctx, const uint8_t *key, const uint8_t *iv, uint8_t alg, uint8_t mode, int enc)
{
    const EVP_CIPHER *c = cipher_of(alg, mode);
    EVP_CIPHER_CTX *e;
    if (!c || !(e = EVP_CIPHER_CTX_new())) return -1;
    if (EVP_CipherInit_ex(e, c, NULL, key, iv, enc) != 1) { EVP_CIPHER_CTX_free(e); return -2; }
    ctx->symmetricAlgorithm = alg;
    ctx->symmetricAlgorithmMode = mode;
    ctx->data = e;
    return 0;
}

static int cipher_update(CIPHER_CTX *ctx, const uint8_t *in, uint32_t inLen, uint8_t *out, uint32_t *outLen)
{
    int n = 0;
    if (!ctx->data || EVP_CipherUpdate((EVP_CIPHER_CTX *)ctx->data, out, &n, in, (int)inLen) != 1) return -3;
    *outLen = (uint32_t)n;
    return 0;
}

static int cipher_final(CIPHER_CTX *ctx, uint8_t *out, uint32_t *outLen)
{
    int n = 0, ok;
    if (!ctx->data) return -3;
    ok = EVP_CipherFinal_ex((EVP_CIPHER_CTX *)ctx->data, out, &n);
    EVP_CIPHER_CTX_free((EVP_CIPHER_CTX *)ctx->data);
    ctx->data = NULL;
    *outLen = ok == 1 ? (uint32_t)n : 0;
    return ok == 1 ? 0 : -4;
}

int Encrypt_Init(CIPHER_CTX *ctx, const uint8_t *key, const uint8_t *iv, uint8_t alg, uint8_t mode) { return cipher_init(ctx, key, iv, alg, mode, 1); }
int Decrypt_Init(CIPHER_CTX *ctx, const uint8_t *key, const uint8_t *iv, uint8_t alg, uint8_t mode) { return cipher_init(ctx, key, iv, alg, mode, 0); }
int Encrypt_Update(CIPHER_CTX *ctx, const uint8_t *in, uint32_t inLen, uint8_t *out, uint32_t *outLen) { return cipher_update(ctx, in, inLen, out, outLen); }
int Decrypt_Update(CIPHER_CTX *ctx, const uint8_t *in, uint32_t inLen, uint8_t *out, uint32_t *outLen) { return cipher_update(ctx, in, inLen, out, outLen); }
int Encrypt_Final(CIPHER_CTX *ctx, uint8_t *out, uint32_t *outLen) { return cipher_final(ctx, out, outLen); }
int Decrypt_Final(CIPHER_CTX *ctx, uint8_t *out, uint32_t *outLen) { return cipher_final(ctx, out, outLen); }

/* One call: the whole message. The output goes through a scratch buffer, so that
   the caller's buffer (input length plus 64 for Encrypt, input length for Decrypt)
   receives only the real result. */
static int cipher_once(uint8_t alg, const uint8_t *key, uint8_t mode, const uint8_t *iv,
                       const uint8_t *in, uint32_t inLen, uint8_t *out, uint32_t *outLen, int enc)
{
    CIPHER_CTX ctx;
    uint32_t a = 0, b = 0;
    uint8_t *tmp = malloc((size_t)inLen + 64);
    int rc;
    memset(&ctx, 0, sizeof ctx);
    if (!tmp) return -1;
    rc = cipher_init(&ctx, key, iv, alg, mode, enc);
    if (rc == 0) rc = cipher_update(&ctx, in, inLen, tmp, &a);
    if (rc == 0) rc = cipher_final(&ctx, tmp + a, &b);
    else if (ctx.data) EVP_CIPHER_CTX_free((EVP_CIPHER_CTX *)ctx.data);
    if (rc == 0) { memcpy(out, tmp, a + b); *outLen = a + b; }
    free(tmp);
    return rc;
}

int Encrypt(uint8_t alg, const uint8_t *key, uint8_t mode, const uint8_t *iv, const uint8_t *plain, uint32_t plainLen, uint8_t *cipher, uint32_t *cipherLen)
{ return cipher_once(alg, key, mode, iv, plain, plainLen, cipher, cipherLen, 1); }

int Decrypt(uint8_t alg, const uint8_t *key, uint8_t mode, const uint8_t *iv, const uint8_t *cipher, uint32_t cipherLen, uint8_t *plain, uint32_t *plainLen)
{ return cipher_once(alg, key, mode, iv, cipher, cipherLen, plain, plainLen, 0); }

/* HashAlgorithm: 2 MD5, 3 SHA, 4 SHA1, 5 SHA256, 6 SHA512 */
int Generate_MD(uint8_t alg, const uint8_t *msg, uint32_t msgLen, uint8_t *hash, uint32_t *hashLen)
{
    const EVP_MD *md = alg == 2 ? EVP_md5() : (alg == 3 || alg == 4) ? EVP_sha1()
                     : alg == 5 ? EVP_sha256() : alg == 6 ? EVP_sha512() : NULL;
    unsigned int n = 0;
    if (!md || EVP_Digest(msg, msgLen, hash, &n, md, NULL) != 1) return -1;
    *hashLen = n;
    return 0;
}

/* The callers pass 0 as the output length and size the output themselves
   (the original length, kept in the pack's header, for c_uncompress). */
int c_compress(const uint8_t *src, uint32_t srcLen, uint8_t *dest, uint32_t *dstLen)
{
    uLongf n = compressBound(srcLen);
    uint8_t *tmp = malloc(n);
    int rc;
    if (!tmp) return Z_MEM_ERROR;
    rc = compress(tmp, &n, src, srcLen);
    if (rc == Z_OK) { memcpy(dest, tmp, n); *dstLen = (uint32_t)n; }
    free(tmp);
    return rc;
}

int c_uncompress(const uint8_t *src, uint32_t srcLen, uint8_t *dest, uint32_t *dstLen)
{
    z_stream z;
    size_t cap = (size_t)srcLen * 4 + 1024, used = 0;
    uint8_t *buf = malloc(cap);
    int rc;
    memset(&z, 0, sizeof z);
    if (!buf || inflateInit(&z) != Z_OK) { free(buf); return Z_MEM_ERROR; }
    z.next_in = (Bytef *)src;
    z.avail_in = srcLen;
    do {
        if (used == cap) { uint8_t *b = realloc(buf, cap *= 2); if (!b) { rc = Z_MEM_ERROR; break; } buf = b; }
        z.next_out = buf + used;
        z.avail_out = (uInt)(cap - used);
        rc = inflate(&z, Z_NO_FLUSH);
        used = cap - z.avail_out;
    } while (rc == Z_OK);
    inflateEnd(&z);
    if (rc == Z_STREAM_END) { memcpy(dest, buf, used); *dstLen = (uint32_t)used; rc = Z_OK; }
    else if (rc == Z_OK) rc = Z_DATA_ERROR;
    free(buf);
    return rc;
}

/* kernel32.dll */
int FlushFileBuffers(intptr_t handle) { return fsync((int)handle) == 0; }
intptr_t GetCurrentProcess(void) { return -1; }

/* advapi32.dll / user32.dll: shutdown and window calls. Nothing is shut down here. */
int OpenProcessToken(intptr_t h, int access, intptr_t *token) { *token = 0; return 1; }
int LookupPrivilegeValueW(const void *host, const void *name, int64_t *luid) { *luid = 0; return 1; }
int LookupPrivilegeValue(const void *host, const void *name, int64_t *luid) { *luid = 0; return 1; }
int AdjustTokenPrivileges(intptr_t token, int disableAll, void *state, int len, void *prev, void *relen) { return 1; }
int ExitWindowsEx(int flags, int reason)
{
    fprintf(stderr, "ExitWindowsEx(%d) stand-in: the computer is not shut down or restarted\n", flags);
    return 1;
}
int ShowWindowAsync(intptr_t hwnd, int cmd) { return 1; }

/* shfolder.dll: no Windows special folders here; the path is left empty. */
int SHGetFolderPathW(intptr_t owner, int folder, intptr_t token, int flags, void *path) { return (int)0x80004005; }
int SHGetFolderPath(intptr_t owner, int folder, intptr_t token, int flags, void *path) { return (int)0x80004005; }

/* WinLockDll.dll: the Windows shell's keys, taskbar and desktop are not locked here. */
int StartButton_Show_Hide(int state) { return 1; }
int TaskSwitching_Enable_Disable(int state) { return 1; }
int Desktop_Show_Hide(int state) { return 1; }
int Taskbar_Show_Hide(int state) { return 1; }
int Clock_Show_Hide(int state) { return 1; }
int Keys_Enable_Disable(int state) { return 1; }
int AltTab2_Enable_Disable(int state) { return 1; }
int CtrlAltDel_Enable_Disable(int state) { return 1; }
