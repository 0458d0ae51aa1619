/*
 * Dublê do equipamento SAT-CF-e (as DLLs dos fabricantes que as classes BibliotecaSAT* de 004 importam: sat_bematech.dll,
 * sat_elgin.Dll, SAT_TANCA.Dll, sat_sweda.dll, sat_epson.dll, sat_dimep.dll e sat_controlid.dll). Uma biblioteca nativa
 * só, com as 7 funções que os emissores EmissorSAT* de 004 chamam; cada nome de DLL é mapeado para ela pelo <dllmap> do
 * DorsaTra.ObdaLin.dll.config desta pasta.
 *
 * Entradas em char* (UTF-8 no Mono); cada função devolve char* para um buffer da própria thread, válido até a próxima
 * chamada dessa thread (o chamador copia com Marshal.PtrToStringAnsi e não libera).
 *
 * Estado do equipamento: pasta $WELDEVAN_SAT, ou <TMPDIR ou /tmp>/WeldeVan-SAT. Nela:
 *   estado.txt  linhas chave=valor. Ativação: codigoAtivacao, cnpj (14 dígitos), cUF (ex. 35) e nserieSAT (9 dígitos,
 *               padrão 900000001); escrito de antemão por quem prepara o ambiente (o equipamento chega ativado). Opcionais do
 *               contribuinte (o SAT real os recebe da SEFAZ): xNome, xFant, xLgr, nro, xCpl, xBairro, xMun, CEP,
 *               cRegTrib. O SAT mantém: nCFe (último número), associacaoCnpj/associacaoSignAC, ultimaChave,
 *               ultimaEmissao, ultimaCancelada, primeiraChave.
 *   cfe/        os CF-e emitidos (CFe<chave>.xml) e cancelados (ADC<chave>.xml).
 *   log.txt     o log devolvido por ExtrairLogs.
 *   chave.pem, certificado.pem  par de chaves e certificado do SAT, gerados no primeiro uso, que assinam os CF-e.
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdarg.h>
#include <ctype.h>
#include <time.h>
#include <errno.h>
#include <fcntl.h>
#include <unistd.h>
#include <dirent.h>
#include <pthread.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <libxml/parser.h>
#include <libxml/tree.h>
#include <openssl/evp.h>
#include <openssl/pem.h>
#include <openssl/x509.h>
#include <openssl/rand.h>

#define EXPORTA __attribute__((visibility("default")))

/* ---------------------------------------------------------------- texto ---------------------------------------------- */

typedef struct { char *p; size_t n, cap; } Buf;

static void bput(Buf *b, const char *s, size_t n)
{
    if (b->n + n + 1 > b->cap) {
        b->cap = (b->n + n + 1) * 2;
        b->p = realloc(b->p, b->cap);
    }
    memcpy(b->p + b->n, s, n);
    b->n += n;
    b->p[b->n] = 0;
}
static void bs(Buf *b, const char *s) { bput(b, s, strlen(s)); }
static void bf(Buf *b, const char *fmt, ...)
{
    char tmp[1024];
    va_list ap;
    va_start(ap, fmt);
    int n = vsnprintf(tmp, sizeof tmp, fmt, ap);
    va_end(ap);
    if (n >= (int)sizeof tmp) n = sizeof tmp - 1;
    bput(b, tmp, n);
}
/* texto escapado como na forma canônica (C14N) */
static void besc(Buf *b, const char *s)
{
    for (; *s; s++) {
        switch (*s) {
        case '&': bs(b, "&amp;"); break;
        case '<': bs(b, "&lt;"); break;
        case '>': bs(b, "&gt;"); break;
        case '\r': bs(b, "&#xD;"); break;
        default: bput(b, s, 1);
        }
    }
}
/* <nome>texto</nome> */
static void bel(Buf *b, const char *nome, const char *texto)
{
    bf(b, "<%s>", nome);
    besc(b, texto);
    bf(b, "</%s>", nome);
}
static void belv(Buf *b, const char *nome, long long centavos)
{
    bf(b, "<%s>%lld.%02lld</%s>", nome, centavos / 100, centavos % 100, nome);
}

static void so_digitos(char *dst, const char *s, size_t max)
{
    size_t n = 0;
    for (; s && *s && n < max; s++)
        if (isdigit((unsigned char)*s)) dst[n++] = *s;
    dst[n] = 0;
}
static void sem_espacos(char *dst, const char *s)
{
    for (; s && *s; s++)
        if (!isspace((unsigned char)*s)) *dst++ = *s;
    *dst = 0;
}

/* número decimal positivo "123.45" na escala pedida (casas decimais). Mais casas que a escala: inválido. */
static int decimal(const char *s, int escala, long long *out)
{
    long long v = 0;
    int casas = -1;
    if (!s) return 0;
    while (isspace((unsigned char)*s)) s++;
    if (!isdigit((unsigned char)*s)) return 0;
    for (; *s && !isspace((unsigned char)*s); s++) {
        if (*s == '.' && casas < 0) { casas = 0; continue; }
        if (!isdigit((unsigned char)*s)) return 0;
        if (casas >= 0 && ++casas > escala) return 0;
        v = v * 10 + (*s - '0');
        if (v > 100000000000000LL) return 0;
    }
    while (isspace((unsigned char)*s)) s++;
    if (*s) return 0;
    for (casas = casas < 0 ? 0 : casas; casas < escala; casas++) v *= 10;
    *out = v;
    return 1;
}
/* a*b/div arredondado (meio para cima) ou truncado */
static long long muldiv(long long a, long long b, long long div, int truncar)
{
    __int128 p = (__int128)a * b;
    return (long long)(truncar ? p / div : (p + div / 2) / div);
}

static void agora(time_t t, char *data8, char *hora6)
{
    struct tm tm;
    localtime_r(&t, &tm);
    strftime(data8, 9, "%Y%m%d", &tm);
    strftime(hora6, 7, "%H%M%S", &tm);
}

/* ---------------------------------------------------------------- estado --------------------------------------------- */

static pthread_mutex_t trava = PTHREAD_MUTEX_INITIALIZER;
static char pasta[1024];
static int fd_trava = -1;

#define MAX_CHAVES 64
static char *est_k[MAX_CHAVES], *est_v[MAX_CHAVES];
static int est_n;

static void caminho(char *dst, const char *nome) { snprintf(dst, 1100, "%s/%s", pasta, nome); }

static void mkdirs(const char *p)
{
    char tmp[1100];
    snprintf(tmp, sizeof tmp, "%s", p);
    for (char *c = tmp + 1; *c; c++)
        if (*c == '/') { *c = 0; mkdir(tmp, 0755); *c = '/'; }
    mkdir(tmp, 0755);
}

static const char *est(const char *k)
{
    for (int i = 0; i < est_n; i++)
        if (!strcmp(est_k[i], k)) return est_v[i];
    return "";
}
static void est_set(const char *k, const char *v)
{
    for (int i = 0; i < est_n; i++)
        if (!strcmp(est_k[i], k)) { free(est_v[i]); est_v[i] = strdup(v); return; }
    if (est_n < MAX_CHAVES) { est_k[est_n] = strdup(k); est_v[est_n++] = strdup(v); }
}
static void est_setl(const char *k, long long v) { char t[32]; snprintf(t, sizeof t, "%lld", v); est_set(k, t); }

/* abre a sessão: trava (entre threads e processos) e lê estado.txt */
static void abrir(void)
{
    pthread_mutex_lock(&trava);
    const char *env = getenv("WELDEVAN_SAT");
    const char *tmp = getenv("TMPDIR");
    if (env && *env) snprintf(pasta, sizeof pasta, "%s", env);
    else snprintf(pasta, sizeof pasta, "%s/WeldeVan-SAT", tmp && *tmp ? tmp : "/tmp");
    char p[1100];
    snprintf(p, sizeof p, "%s/cfe", pasta);
    mkdirs(p);
    caminho(p, ".trava");
    fd_trava = open(p, O_RDWR | O_CREAT, 0644);
    if (fd_trava >= 0) flock(fd_trava, LOCK_EX);

    for (int i = 0; i < est_n; i++) { free(est_k[i]); free(est_v[i]); }
    est_n = 0;
    caminho(p, "estado.txt");
    FILE *f = fopen(p, "r");
    if (f) {
        char *linha = NULL;
        size_t cap = 0;
        ssize_t n;
        while ((n = getline(&linha, &cap, f)) > 0) {
            while (n > 0 && (linha[n - 1] == '\n' || linha[n - 1] == '\r')) linha[--n] = 0;
            char *ig = strchr(linha, '=');
            if (!ig || linha[0] == '#') continue;
            *ig = 0;
            est_set(linha, ig + 1);
        }
        free(linha);
        fclose(f);
    }
    if (!*est("nserieSAT")) est_set("nserieSAT", "900000001");
}
static void salvar(void)
{
    char p[1100], t[1200];
    caminho(p, "estado.txt");
    snprintf(t, sizeof t, "%s.novo", p);
    FILE *f = fopen(t, "w");
    if (!f) return;
    for (int i = 0; i < est_n; i++) fprintf(f, "%s=%s\n", est_k[i], est_v[i]);
    fclose(f);
    rename(t, p);
}
static void fechar(void)
{
    if (fd_trava >= 0) { flock(fd_trava, LOCK_UN); close(fd_trava); fd_trava = -1; }
    pthread_mutex_unlock(&trava);
}

static void registrar_log(const char *funcao, int sessao, const char *resposta)
{
    char p[1100], d[9], h[7];
    caminho(p, "log.txt");
    agora(time(NULL), d, h);
    FILE *f = fopen(p, "a");
    if (!f) return;
    fprintf(f, "%s%s|SAT|info|%s sessao %06d: %.5s\n", d, h, funcao, sessao, strchr(resposta, '|') ? strchr(resposta, '|') + 1 : "");
    fclose(f);
}

static int ativado(void) { return *est("codigoAtivacao") && strlen(est("cnpj")) == 14; }
static int codigo_ok(const char *cod) { return ativado() && cod && !strcmp(cod, est("codigoAtivacao")); }

static __thread Buf resposta;

/* registra a resposta no log e a devolve no buffer da thread */
static char *responder(const char *funcao, int sessao, Buf *r)
{
    registrar_log(funcao, sessao, r->p);
    resposta.n = 0;
    bs(&resposta, r->p);
    free(r->p);
    fechar();
    return resposta.p;
}

/* ---------------------------------------------------------------- assinatura ----------------------------------------- */

static EVP_PKEY *chave_sat;
static X509 *cert_sat;
static char pasta_chaves[1024];

/* chave e certificado da pasta de estado atual (lidos uma vez por pasta, gerados se não existem) */
static int carregar_chaves(void)
{
    char pk[1100], pc[1100];
    caminho(pk, "chave.pem");
    caminho(pc, "certificado.pem");
    if (chave_sat && cert_sat && !strcmp(pasta_chaves, pasta)) return 1;
    EVP_PKEY_free(chave_sat);
    X509_free(cert_sat);
    chave_sat = NULL;
    cert_sat = NULL;
    snprintf(pasta_chaves, sizeof pasta_chaves, "%s", pasta);
    FILE *f = fopen(pk, "r"), *g = fopen(pc, "r");
    if (f && g) {
        chave_sat = PEM_read_PrivateKey(f, NULL, NULL, NULL);
        cert_sat = PEM_read_X509(g, NULL, NULL, NULL);
    }
    if (f) fclose(f);
    if (g) fclose(g);
    if (chave_sat && cert_sat) return 1;

    chave_sat = EVP_RSA_gen(2048);
    cert_sat = X509_new();
    if (!chave_sat || !cert_sat) return 0;
    X509_set_version(cert_sat, 2);
    ASN1_INTEGER_set(X509_get_serialNumber(cert_sat), (long)time(NULL));
    X509_gmtime_adj(X509_getm_notBefore(cert_sat), 0);
    X509_gmtime_adj(X509_getm_notAfter(cert_sat), 5L * 365 * 24 * 3600);
    X509_set_pubkey(cert_sat, chave_sat);
    X509_NAME *nome = X509_get_subject_name(cert_sat);
    char cn[64];
    snprintf(cn, sizeof cn, "SAT %s", est("nserieSAT"));
    X509_NAME_add_entry_by_txt(nome, "CN", MBSTRING_UTF8, (unsigned char *)cn, -1, -1, 0);
    X509_set_issuer_name(cert_sat, nome);
    X509_sign(cert_sat, chave_sat, EVP_sha256());
    f = fopen(pk, "w");
    g = fopen(pc, "w");
    if (f) { PEM_write_PrivateKey(f, chave_sat, NULL, NULL, 0, NULL, NULL); fclose(f); }
    if (g) { PEM_write_X509(g, cert_sat); fclose(g); }
    return 1;
}

static void base64(Buf *b, const unsigned char *d, size_t n)
{
    char *out = malloc(4 * ((n + 2) / 3) + 1);
    EVP_EncodeBlock((unsigned char *)out, d, (int)n);
    bs(b, out);
    free(out);
}

/* RSA-SHA256 do texto, em base64 */
static void assinar(Buf *b, const char *texto, size_t n)
{
    unsigned char sig[1024];
    size_t tam = sizeof sig;
    EVP_MD_CTX *ctx = EVP_MD_CTX_new();
    if (carregar_chaves() && EVP_DigestSignInit(ctx, NULL, EVP_sha256(), NULL, chave_sat) == 1 &&
        EVP_DigestSignUpdate(ctx, texto, n) == 1 && EVP_DigestSignFinal(ctx, sig, &tam) == 1)
        base64(b, sig, tam);
    EVP_MD_CTX_free(ctx);
}

/* <Signature> envelopada sobre o infCFe já escrito em forma canônica (ref = Id) */
static void assinatura_xml(Buf *b, const char *infCFe, const char *id)
{
    unsigned char dig[32];
    unsigned int tam;
    EVP_Digest(infCFe, strlen(infCFe), dig, &tam, EVP_sha256(), NULL);
    Buf si = {0}, sc = {0};
    bf(&si, "<CanonicalizationMethod Algorithm=\"http://www.w3.org/TR/2001/REC-xml-c14n-20010315\"></CanonicalizationMethod>"
            "<SignatureMethod Algorithm=\"http://www.w3.org/2001/04/xmldsig-more#rsa-sha256\"></SignatureMethod>"
            "<Reference URI=\"#%s\"><Transforms>"
            "<Transform Algorithm=\"http://www.w3.org/2000/09/xmldsig#enveloped-signature\"></Transform>"
            "<Transform Algorithm=\"http://www.w3.org/TR/2001/REC-xml-c14n-20010315\"></Transform></Transforms>"
            "<DigestMethod Algorithm=\"http://www.w3.org/2001/04/xmlenc#sha256\"></DigestMethod><DigestValue>", id);
    base64(&si, dig, tam);
    bs(&si, "</DigestValue></Reference>");
    /* SignedInfo canônico herda o xmlns de Signature */
    bs(&sc, "<SignedInfo xmlns=\"http://www.w3.org/2000/09/xmldsig#\">");
    bs(&sc, si.p);
    bs(&sc, "</SignedInfo>");
    bs(b, "<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><SignedInfo>");
    bs(b, si.p);
    bs(b, "</SignedInfo><SignatureValue>");
    assinar(b, sc.p, sc.n);
    bs(b, "</SignatureValue><KeyInfo><X509Data><X509Certificate>");
    unsigned char *der = NULL;
    int n = i2d_X509(cert_sat, &der);
    if (n > 0) base64(b, der, n);
    OPENSSL_free(der);
    bs(b, "</X509Certificate></X509Data></KeyInfo></Signature>");
    free(si.p);
    free(sc.p);
}

/* ---------------------------------------------------------------- XML de entrada ------------------------------------- */

static xmlNode *filho(xmlNode *p, const char *nome)
{
    for (xmlNode *c = p ? p->children : NULL; c; c = c->next)
        if (c->type == XML_ELEMENT_NODE && !strcmp((const char *)c->name, nome)) return c;
    return NULL;
}

#define MAX_TEXTOS 4096
static char *textos[MAX_TEXTOS];
static int ntextos;
static void liberar_textos(void) { while (ntextos) free(textos[--ntextos]); }

/* conteúdo de p/nome sem espaços nas pontas; NULL se o elemento não existe */
static const char *txt(xmlNode *p, const char *nome)
{
    xmlNode *c = nome ? filho(p, nome) : p;
    if (!c) return NULL;
    xmlChar *x = xmlNodeGetContent(c);
    char *s = strdup(x ? (char *)x : "");
    xmlFree(x);
    char *a = s;
    while (isspace((unsigned char)*a)) a++;
    memmove(s, a, strlen(a) + 1);
    size_t n = strlen(s);
    while (n && isspace((unsigned char)s[n - 1])) s[--n] = 0;
    if (ntextos < MAX_TEXTOS) textos[ntextos++] = s;
    return s;
}

/* elemento e filhos em forma canônica (para copiar grupos como entrega, emit e dest) */
static void serializa(Buf *b, xmlNode *n)
{
    if (n->type == XML_TEXT_NODE || n->type == XML_CDATA_SECTION_NODE) {
        besc(b, (const char *)n->content);
        return;
    }
    if (n->type != XML_ELEMENT_NODE) return;
    bf(b, "<%s>", n->name);
    for (xmlNode *c = n->children; c; c = c->next) {
        if (c->type == XML_TEXT_NODE && xmlIsBlankNode(c)) continue;
        serializa(b, c);
    }
    bf(b, "</%s>", n->name);
}

static int dv_cpf_cnpj(const char *d)
{
    size_t n = strlen(d);
    if (n != 11 && n != 14) return 0;
    for (int k = 2; k >= 1; k--) {
        size_t len = n - k;
        int soma = 0;
        for (size_t i = 0; i < len; i++) {
            int peso = n == 11 ? (int)(len + 1 - i) : (int)((len - 1 - i) % 8 + 2);
            soma += (d[i] - '0') * peso;
        }
        int dv = soma % 11 < 2 ? 0 : 11 - soma % 11;
        if (dv != d[len] - '0') return 0;
    }
    return 1;
}

/* dígito verificador da chave: módulo 11, pesos 2..9 da direita para a esquerda */
static int dv_chave(const char *c43)
{
    int soma = 0, peso = 2;
    for (int i = (int)strlen(c43) - 1; i >= 0; i--) {
        soma += (c43[i] - '0') * peso;
        peso = peso == 9 ? 2 : peso + 1;
    }
    int dv = 11 - soma % 11;
    return dv >= 10 ? 0 : dv;
}

static long cnf_aleatorio(void)
{
    unsigned int r;
    if (RAND_bytes((unsigned char *)&r, sizeof r) != 1) r = (unsigned int)time(NULL) ^ (unsigned int)getpid();
    return (long)(r % 1000000);
}

static void montar_chave(char *chave45, time_t t, long ncfe, long cnf)
{
    struct tm tm;
    localtime_r(&t, &tm);
    char c43[44];
    snprintf(c43, sizeof c43, "%02d%02d%02d%s59%09ld%06ld%06ld", atoi(est("cUF")) % 100, (tm.tm_year + 1900) % 100,
             tm.tm_mon + 1, est("cnpj"), atol(est("nserieSAT")), ncfe, cnf);
    snprintf(chave45, 45, "%s%d", c43, dv_chave(c43));
}

/* ---------------------------------------------------------------- emitente ------------------------------------------- */

static void emit_xml(Buf *b, const char *ie, const char *cRegTrib, const char *indRat)
{
    static const char *end[] = {"xLgr", "nro", "xCpl", "xBairro", "xMun", "CEP"};
    bs(b, "<emit>");
    bel(b, "CNPJ", est("cnpj"));
    bel(b, "xNome", est("xNome"));
    if (*est("xFant")) bel(b, "xFant", est("xFant"));
    bs(b, "<enderEmit>");
    for (int i = 0; i < 6; i++)
        if (*est(end[i])) bel(b, end[i], est(end[i]));
    bs(b, "</enderEmit>");
    bel(b, "IE", ie);
    bel(b, "cRegTrib", *est("cRegTrib") ? est("cRegTrib") : cRegTrib);
    bel(b, "indRatISSQN", indRat);
    bs(b, "</emit>");
}

/* ---------------------------------------------------------------- venda ---------------------------------------------- */

typedef struct {
    xmlNode *det, *prod, *icms, *pis, *cofins;
    const char *cst_icms;
    long long qCom, vUnCom, vProd, vDesc, vOutro, vAjust, vRatDesc, vRatAcr, vItem, pICMS, vICMS, vPIS, vCOFINS;
    int unCom3;
} Item;

static const char *CMP_VALIDOS[] = {"01", "02", "03", "04", "05", "10", "11", "12", "13", "15", "16", "17", "18", "19", "90", "99", NULL};

/* PIS ou COFINS do item: valida, calcula e escreve o grupo de saída. pre = "PIS" ou "COFINS". */
static int tributo(Buf *b, xmlNode *grupo, const char *pre, long long vItem, long long *valor, char *erro)
{
    xmlNode *g = NULL;
    for (xmlNode *c = grupo ? grupo->children : NULL; c; c = c->next)
        if (c->type == XML_ELEMENT_NODE) { g = c; break; }
    if (!g) { sprintf(erro, "Grupo %s ausente", pre); return 0; }
    const char *tipo = (const char *)g->name + strlen(pre);
    const char *cst = txt(g, "CST");
    char nv[16], np[16];
    snprintf(nv, sizeof nv, "v%s", pre);
    snprintf(np, sizeof np, "p%s", pre);
    if (!cst || strlen(cst) != 2 || strncmp((const char *)g->name, pre, strlen(pre))) {
        sprintf(erro, "Grupo %s inválido", pre);
        return 0;
    }
    long long vBC, aliq, qBC, vAliq;
    int porQtde = filho(g, "qBCProd") != NULL;
    *valor = 0;
    if (!strcmp(tipo, "NT") || !strcmp(tipo, "SN")) {
        bf(b, "<%s>", g->name);
        bel(b, "CST", cst);
        bf(b, "</%s>", g->name);
        return 1;
    }
    if (strcmp(tipo, "Aliq") && strcmp(tipo, "Qtde") && strcmp(tipo, "Outr")) {
        sprintf(erro, "Grupo %s não suportado", (const char *)g->name);
        return 0;
    }
    if (porQtde || !strcmp(tipo, "Qtde")) {
        if (!decimal(txt(g, "qBCProd"), 4, &qBC) || !decimal(txt(g, "vAliqProd"), 4, &vAliq)) {
            sprintf(erro, "Quantidade ou alíquota em reais do %s inválida", pre);
            return 0;
        }
        *valor = muldiv(qBC, vAliq, 1000000, 0);
        bf(b, "<%s%s>", pre, strcmp(tipo, "Outr") ? "Qtde" : "Outr");
        bel(b, "CST", cst);
        bf(b, "<qBCProd>%lld.%04lld</qBCProd><vAliqProd>%lld.%04lld</vAliqProd>", qBC / 10000, qBC % 10000, vAliq / 10000, vAliq % 10000);
        belv(b, nv, *valor);
        bf(b, "</%s%s>", pre, strcmp(tipo, "Outr") ? "Qtde" : "Outr");
        return 1;
    }
    if (!decimal(txt(g, "vBC"), 2, &vBC) || !decimal(txt(g, np), 4, &aliq)) {
        sprintf(erro, "Base de cálculo ou alíquota do %s inválida", pre);
        return 0;
    }
    (void)vItem;
    *valor = muldiv(vBC, aliq, 10000, 0);
    bf(b, "<%s>", g->name);
    bel(b, "CST", cst);
    belv(b, "vBC", vBC);
    bf(b, "<%s>%lld.%04lld</%s>", np, aliq / 10000, aliq % 10000, np);
    belv(b, nv, *valor);
    bf(b, "</%s>", g->name);
    return 1;
}

/*
 * Valida a venda, calcula o CF-e e o escreve em cfe (infCFe canônico + Signature).
 * Devolve 0 com o erro: *codigo (EEEEE) e msg preenchidos.
 */
typedef struct { char chave[45], data[9], hora[7], vcfe[24], doc[15], qr[400]; long ncfe; } Emitido;

static int gerar_cfe(const char *dados, int teste, Buf *cfe, Emitido *e, char *codigo, char *msg)
{
    const char *cod_erro = teste ? "09099" : "06010";
    char erro[300] = "";
    int ok = 0;
    Item *it = NULL;
    Buf dets = {0}, inf = {0};
    xmlDoc *doc = xmlReadMemory(dados, (int)strlen(dados), NULL, "UTF-8", XML_PARSE_NONET | XML_PARSE_NOERROR | XML_PARSE_NOWARNING);
    xmlNode *raiz = doc ? xmlDocGetRootElement(doc) : NULL;
    xmlNode *infe = raiz && !strcmp((const char *)raiz->name, "CFe") ? filho(raiz, "infCFe") : NULL;
    xmlNode *ide = filho(infe, "ide"), *emit = filho(infe, "emit"), *dest = filho(infe, "dest");
    xmlNode *total = filho(infe, "total"), *pgto = filho(infe, "pgto");
    if (!ide || !emit || !dest || !total || !pgto) { strcpy(erro, "Rejeição: XML mal formado ou grupo obrigatório ausente"); goto fim; }

    /* vinculação com o aplicativo comercial */
    char sh[16], cnpj_emit[16], assoc1[40], assoc2[40], sign[2048];
    so_digitos(sh, txt(ide, "CNPJ"), 14);
    so_digitos(cnpj_emit, txt(emit, "CNPJ"), 14);
    const char *s = txt(ide, "signAC");
    if (strlen(s ? s : "") >= sizeof sign) s = "";
    sem_espacos(sign, s);
    snprintf(assoc1, sizeof assoc1, "%s%s", sh, cnpj_emit);
    snprintf(assoc2, sizeof assoc2, "%s%s", cnpj_emit, sh);
    if (!*est("associacaoCnpj")) {
        strcpy(codigo, teste ? "09099" : "06003");
        strcpy(msg, "SAT não vinculado ao AC");
        goto sai;
    }
    if ((strcmp(est("associacaoCnpj"), assoc1) && strcmp(est("associacaoCnpj"), assoc2)) || strcmp(sign, est("associacaoSignAC"))) {
        strcpy(codigo, teste ? "09099" : "06004");
        strcpy(msg, "Vinculação do AC não confere");
        goto sai;
    }
    if (strcmp(cnpj_emit, est("cnpj"))) { strcpy(erro, "Rejeição: CNPJ do emitente difere do contribuinte ativado no SAT"); goto fim; }
    const char *ie = txt(emit, "IE"), *indRat = txt(emit, "indRatISSQN"), *caixa = txt(ide, "numeroCaixa");
    if (!ie || !*ie) { strcpy(erro, "Rejeição: IE do emitente ausente"); goto fim; }
    if (!indRat || (strcmp(indRat, "S") && strcmp(indRat, "N"))) { strcpy(erro, "Rejeição: indRatISSQN inválido"); goto fim; }
    if (!caixa || strlen(caixa) != 3) { strcpy(erro, "Rejeição: numeroCaixa inválido"); goto fim; }

    /* destinatário */
    const char *cpf = txt(dest, "CPF"), *cnpj_d = txt(dest, "CNPJ");
    e->doc[0] = 0;
    if (cpf || cnpj_d) {
        snprintf(e->doc, sizeof e->doc, "%s", cpf ? cpf : cnpj_d);
        if (strlen(e->doc) != (cpf ? 11u : 14u) || !dv_cpf_cnpj(e->doc)) { strcpy(erro, "Rejeição: CPF/CNPJ do destinatário inválido"); goto fim; }
    }

    /* itens: 1a passada, valores do produto */
    int n = 0, simples = 0;
    for (xmlNode *c = infe->children; c; c = c->next)
        if (c->type == XML_ELEMENT_NODE && !strcmp((const char *)c->name, "det")) n++;
    if (!n) { strcpy(erro, "Rejeição: CF-e sem itens"); goto fim; }
    it = calloc(n, sizeof *it);
    long long sProd = 0, sDesc = 0, sOutro = 0, sAjust = 0, sICMS = 0, sPIS = 0, sCOFINS = 0;
    int i = 0;
    for (xmlNode *c = infe->children; c; c = c->next) {
        if (c->type != XML_ELEMENT_NODE || strcmp((const char *)c->name, "det")) continue;
        Item *t = &it[i++];
        t->det = c;
        t->prod = filho(c, "prod");
        xmlNode *imp = filho(c, "imposto");
        xmlNode *icms = filho(imp, "ICMS");
        for (xmlNode *g = icms ? icms->children : NULL; g; g = g->next)
            if (g->type == XML_ELEMENT_NODE) { t->icms = g; break; }
        t->pis = filho(imp, "PIS");
        t->cofins = filho(imp, "COFINS");
        const char *ind = txt(t->prod, "indRegra");
        /* cProd, xProd, CFOP e uCom têm ao menos 1 caractere no leiaute: vazios são rejeitados como ausentes */
        if (!t->prod || !*(txt(t->prod, "cProd") ?: "") || !*(txt(t->prod, "xProd") ?: "") || !*(txt(t->prod, "CFOP") ?: "") ||
            !*(txt(t->prod, "uCom") ?: "") || !ind) {
            snprintf(erro, sizeof erro, "Rejeição: campo obrigatório ausente ou vazio no item %d", i);
            goto fim;
        }
        if (!decimal(txt(t->prod, "qCom"), 4, &t->qCom) || t->qCom == 0 || !decimal(txt(t->prod, "vUnCom"), 3, &t->vUnCom)) {
            snprintf(erro, sizeof erro, "Rejeição: quantidade ou valor unitário inválido no item %d", i);
            goto fim;
        }
        t->unCom3 = t->vUnCom % 10 != 0;
        if ((filho(t->prod, "vDesc") && !decimal(txt(t->prod, "vDesc"), 2, &t->vDesc)) ||
            (filho(t->prod, "vOutro") && !decimal(txt(t->prod, "vOutro"), 2, &t->vOutro))) {
            snprintf(erro, sizeof erro, "Rejeição: desconto ou acréscimo inválido no item %d", i);
            goto fim;
        }
        if (strcmp(ind, "A") && strcmp(ind, "T")) { snprintf(erro, sizeof erro, "Rejeição: indRegra inválido no item %d", i); goto fim; }
        t->vProd = muldiv(t->qCom, t->vUnCom, 100000, ind[0] == 'T');
        t->vAjust = t->vProd - t->vDesc + t->vOutro;
        if (t->vAjust < 0) { snprintf(erro, sizeof erro, "Rejeição: desconto maior que o valor do item %d", i); goto fim; }

        /* ICMS: grupo conforme o CST/CSOSN */
        const char *g = t->icms ? (const char *)t->icms->name : "";
        const char *cst = txt(t->icms, !strncmp(g, "ICMSSN", 6) ? "CSOSN" : "CST");
        const char *orig = txt(t->icms, "Orig");
        int valido = cst && orig && strlen(orig) == 1 &&
                     ((!strcmp(g, "ICMS00") && (!strcmp(cst, "00") || !strcmp(cst, "20") || !strcmp(cst, "90"))) ||
                      (!strcmp(g, "ICMS40") && (!strcmp(cst, "40") || !strcmp(cst, "41") || !strcmp(cst, "50") || !strcmp(cst, "60"))) ||
                      (!strcmp(g, "ICMSSN102") && (!strcmp(cst, "102") || !strcmp(cst, "300") || !strcmp(cst, "400") || !strcmp(cst, "500"))) ||
                      (!strcmp(g, "ICMSSN900") && !strcmp(cst, "900")));
        if (!valido) { snprintf(erro, sizeof erro, "Rejeição: grupo de ICMS ou CST/CSOSN inválido no item %d", i); goto fim; }
        if ((!strcmp(g, "ICMS00") || !strcmp(g, "ICMSSN900")) && !decimal(txt(t->icms, "pICMS"), 2, &t->pICMS)) {
            snprintf(erro, sizeof erro, "Rejeição: pICMS inválido no item %d", i);
            goto fim;
        }
        if (!strncmp(g, "ICMSSN", 6)) simples = 1;
        t->cst_icms = cst;
        sProd += t->vProd;
        sDesc += t->vDesc;
        sOutro += t->vOutro;
        sAjust += t->vAjust;
    }

    /* desconto/acréscimo sobre o subtotal, rateado pelos itens na proporção do valor líquido */
    xmlNode *da = filho(total, "DescAcrEntr");
    long long vDescSub = 0, vAcresSub = 0;
    if (da && ((filho(da, "vDescSubtot") && !decimal(txt(da, "vDescSubtot"), 2, &vDescSub)) ||
               (filho(da, "vAcresSubtot") && !decimal(txt(da, "vAcresSubtot"), 2, &vAcresSub)))) {
        strcpy(erro, "Rejeição: desconto ou acréscimo sobre o subtotal inválido");
        goto fim;
    }
    if (vDescSub && vAcresSub) { strcpy(erro, "Rejeição: desconto e acréscimo sobre o subtotal informados juntos"); goto fim; }
    if (vDescSub >= sAjust && vDescSub) { strcpy(erro, "Rejeição: desconto sobre o subtotal maior ou igual ao total"); goto fim; }
    long long rDesc = vDescSub, rAcr = vAcresSub;
    for (i = 0; i < n; i++) {
        Item *t = &it[i];
        int ultimo = i == n - 1;
        t->vRatDesc = ultimo ? rDesc : (sAjust ? muldiv(vDescSub, t->vAjust, sAjust, 0) : 0);
        t->vRatAcr = ultimo ? rAcr : (sAjust ? muldiv(vAcresSub, t->vAjust, sAjust, 0) : 0);
        rDesc -= t->vRatDesc;
        rAcr -= t->vRatAcr;
        t->vItem = t->vAjust - t->vRatDesc + t->vRatAcr;
        t->vICMS = muldiv(t->vItem, t->pICMS, 10000, 0);
        sICMS += t->vICMS;
    }
    long long vCFe = sProd - sDesc + sOutro - vDescSub + vAcresSub;

    /* itens: 2a passada, escreve os det com os valores calculados */
    for (i = 0; i < n; i++) {
        Item *t = &it[i];
        xmlChar *nItem = xmlGetProp(t->det, (const xmlChar *)"nItem");
        if (!nItem || atoi((char *)nItem) != i + 1) {
            xmlFree(nItem);
            snprintf(erro, sizeof erro, "Rejeição: numeração do item %d inválida", i + 1);
            goto fim;
        }
        xmlFree(nItem);
        bf(&dets, "<det nItem=\"%d\"><prod>", i + 1);
        bel(&dets, "cProd", txt(t->prod, "cProd"));
        if (txt(t->prod, "cEAN")) bel(&dets, "cEAN", txt(t->prod, "cEAN"));
        bel(&dets, "xProd", txt(t->prod, "xProd"));
        if (txt(t->prod, "NCM")) bel(&dets, "NCM", txt(t->prod, "NCM"));
        bel(&dets, "CFOP", txt(t->prod, "CFOP"));
        bel(&dets, "uCom", txt(t->prod, "uCom"));
        bf(&dets, "<qCom>%lld.%04lld</qCom>", t->qCom / 10000, t->qCom % 10000);
        if (t->unCom3) bf(&dets, "<vUnCom>%lld.%03lld</vUnCom>", t->vUnCom / 1000, t->vUnCom % 1000);
        else bf(&dets, "<vUnCom>%lld.%02lld</vUnCom>", t->vUnCom / 1000, t->vUnCom % 1000 / 10);
        belv(&dets, "vProd", t->vProd);
        bel(&dets, "indRegra", txt(t->prod, "indRegra"));
        if (filho(t->prod, "vDesc")) belv(&dets, "vDesc", t->vDesc);
        if (filho(t->prod, "vOutro")) belv(&dets, "vOutro", t->vOutro);
        belv(&dets, "vItem", t->vItem);
        if (vDescSub) belv(&dets, "vRatDesc", t->vRatDesc);
        if (vAcresSub) belv(&dets, "vRatAcr", t->vRatAcr);
        bs(&dets, "</prod><imposto>");
        xmlNode *imp = filho(t->det, "imposto");
        if (txt(imp, "vItem12741")) bel(&dets, "vItem12741", txt(imp, "vItem12741"));
        const char *g = (const char *)t->icms->name;
        bf(&dets, "<ICMS><%s>", g);
        bel(&dets, "Orig", txt(t->icms, "Orig"));
        bel(&dets, strncmp(g, "ICMSSN", 6) ? "CST" : "CSOSN", t->cst_icms);
        if (!strcmp(g, "ICMS00") || !strcmp(g, "ICMSSN900")) {
            belv(&dets, "pICMS", t->pICMS);
            belv(&dets, "vICMS", t->vICMS);
        }
        bf(&dets, "</%s></ICMS><PIS>", g);
        if (!tributo(&dets, t->pis, "PIS", t->vItem, &t->vPIS, erro + sprintf(erro, "Rejeição: item %d: ", i + 1))) goto fim;
        bs(&dets, "</PIS><COFINS>");
        if (!tributo(&dets, t->cofins, "COFINS", t->vItem, &t->vCOFINS, erro + sprintf(erro, "Rejeição: item %d: ", i + 1))) goto fim;
        erro[0] = 0;
        bs(&dets, "</COFINS></imposto>");
        if (txt(t->det, "infAdProd")) bel(&dets, "infAdProd", txt(t->det, "infAdProd"));
        bs(&dets, "</det>");
        sPIS += t->vPIS;
        sCOFINS += t->vCOFINS;
    }

    /* pagamentos */
    long long sMP = 0;
    Buf mps = {0};
    for (xmlNode *c = pgto->children; c; c = c->next) {
        if (c->type != XML_ELEMENT_NODE || strcmp((const char *)c->name, "MP")) continue;
        const char *cmp = txt(c, "cMP");
        long long v;
        int valido = 0;
        for (int k = 0; cmp && CMP_VALIDOS[k]; k++)
            if (!strcmp(cmp, CMP_VALIDOS[k])) valido = 1;
        if (!valido) { snprintf(erro, sizeof erro, "Rejeição: código do meio de pagamento inválido (%s)", cmp ? cmp : ""); free(mps.p); goto fim; }
        if (!decimal(txt(c, "vMP"), 2, &v) || v == 0) { strcpy(erro, "Rejeição: valor do meio de pagamento inválido"); free(mps.p); goto fim; }
        sMP += v;
        bs(&mps, "<MP>");
        bel(&mps, "cMP", cmp);
        belv(&mps, "vMP", v);
        if (txt(c, "cAdmC")) bel(&mps, "cAdmC", txt(c, "cAdmC"));
        bs(&mps, "</MP>");
    }
    if (!mps.n) { strcpy(erro, "Rejeição: CF-e sem meio de pagamento"); goto fim; }
    if (sMP < vCFe) { free(mps.p); strcpy(erro, "Rejeição: total dos meios de pagamento menor que o total do CF-e"); goto fim; }

    /* numeração, chave e data */
    time_t t = time(NULL);
    long cnf = cnf_aleatorio();
    e->ncfe = atol(est("nCFe")) % 999999 + 1;
    montar_chave(e->chave, t, e->ncfe, cnf);
    agora(t, e->data, e->hora);
    snprintf(e->vcfe, sizeof e->vcfe, "%lld.%02lld", vCFe / 100, vCFe % 100);

    /* assinaturaQRCODE: chave|data e hora|valor|CPF/CNPJ|signAC */
    Buf q = {0}, qr = {0};
    bf(&q, "%s|%s%s|%s|%s|%s", e->chave, e->data, e->hora, e->vcfe, e->doc, sign);
    assinar(&qr, q.p, q.n);
    snprintf(e->qr, sizeof e->qr, "%s", qr.p ? qr.p : "");
    free(q.p);
    free(qr.p);

    bf(&inf, "<infCFe Id=\"CFe%s\" versao=\"0.07\" versaoDadosEnt=\"0.07\" versaoSB=\"010000\"><ide>", e->chave);
    bf(&inf, "<cUF>%.2s</cUF><cNF>%06ld</cNF><mod>59</mod><nserieSAT>%09ld</nserieSAT><nCFe>%06ld</nCFe>", e->chave, cnf,
       atol(est("nserieSAT")), e->ncfe);
    bf(&inf, "<dEmi>%s</dEmi><hEmi>%s</hEmi><cDV>%c</cDV><tpAmb>2</tpAmb>", e->data, e->hora, e->chave[43]);
    bel(&inf, "CNPJ", sh);
    bel(&inf, "signAC", sign);
    bel(&inf, "assinaturaQRCODE", e->qr);
    bel(&inf, "numeroCaixa", caixa);
    bs(&inf, "</ide>");
    emit_xml(&inf, ie, simples ? "1" : "3", indRat);
    bs(&inf, "<dest>");
    if (*e->doc) bel(&inf, cpf ? "CPF" : "CNPJ", e->doc);
    if (txt(dest, "xNome")) bel(&inf, "xNome", txt(dest, "xNome"));
    bs(&inf, "</dest>");
    if (filho(infe, "entrega")) serializa(&inf, filho(infe, "entrega"));
    bs(&inf, dets.p);
    bs(&inf, "<total><ICMSTot>");
    belv(&inf, "vICMS", sICMS);
    belv(&inf, "vProd", sProd);
    belv(&inf, "vDesc", sDesc);
    belv(&inf, "vPIS", sPIS);
    belv(&inf, "vCOFINS", sCOFINS);
    belv(&inf, "vPISST", 0);
    belv(&inf, "vCOFINSST", 0);
    belv(&inf, "vOutro", sOutro);
    bs(&inf, "</ICMSTot>");
    belv(&inf, "vCFe", vCFe);
    if (vDescSub || vAcresSub) {
        bs(&inf, "<DescAcrEntr>");
        belv(&inf, vDescSub ? "vDescSubtot" : "vAcresSubtot", vDescSub ? vDescSub : vAcresSub);
        bs(&inf, "</DescAcrEntr>");
    }
    if (txt(total, "vCFeLei12741")) bel(&inf, "vCFeLei12741", txt(total, "vCFeLei12741"));
    bs(&inf, "</total><pgto>");
    bs(&inf, mps.p);
    free(mps.p);
    belv(&inf, "vTroco", sMP - vCFe);
    bs(&inf, "</pgto>");
    xmlNode *adic = filho(infe, "infAdic");
    if (adic) {
        bs(&inf, "<infAdic>");
        if (txt(adic, "infCpl")) bel(&inf, "infCpl", txt(adic, "infCpl"));
        bs(&inf, "</infAdic>");
    }
    bs(&inf, "</infCFe>");

    char id[50];
    snprintf(id, sizeof id, "CFe%s", e->chave);
    bs(cfe, "<CFe>");
    bs(cfe, inf.p);
    assinatura_xml(cfe, inf.p, id);
    bs(cfe, "</CFe>");
    ok = 1;

fim:
    if (!ok && *erro) {
        strcpy(codigo, cod_erro);
        snprintf(msg, 300, "%s", erro);
    }
sai:
    free(it);
    free(dets.p);
    free(inf.p);
    if (doc) xmlFreeDoc(doc);
    liberar_textos();
    return ok;
}

static void salvar_cfe(const char *prefixo, const char *chave, const char *xml)
{
    char p[1200];
    snprintf(p, sizeof p, "%s/cfe/%s%s.xml", pasta, prefixo, chave);
    FILE *f = fopen(p, "w");
    if (f) { fputs(xml, f); fclose(f); }
}

/* ---------------------------------------------------------------- funções exportadas --------------------------------- */

EXPORTA char *EnviarDadosVenda(int sessao, const char *cod, const char *dados)
{
    Buf r = {0}, cfe = {0};
    char codigo[8] = "", msg[300] = "";
    Emitido e;
    abrir();
    if (!codigo_ok(cod)) bf(&r, "%06d|%s|0000|%s||", sessao, ativado() ? "06001" : "06002", ativado() ? "Código de ativação inválido" : "SAT ainda não ativado");
    else if (!gerar_cfe(dados ? dados : "", 0, &cfe, &e, codigo, msg)) bf(&r, "%06d|%s|%s|%s||", sessao, codigo, !strcmp(codigo, "06010") ? "1999" : "0000", msg);
    else {
        salvar_cfe("CFe", e.chave, cfe.p);
        est_setl("nCFe", e.ncfe);
        est_set("ultimaChave", e.chave);
        est_setl("ultimaEmissao", (long long)time(NULL));
        est_set("ultimaCancelada", "0");
        if (!*est("primeiraChave")) est_set("primeiraChave", e.chave);
        salvar();
        bf(&r, "%06d|06000|0000|Emitido com sucesso + conteúdo notas.|||", sessao);
        base64(&r, (const unsigned char *)cfe.p, cfe.n);
        bf(&r, "|%s%s|CFe%s|%s|%s|%s", e.data, e.hora, e.chave, e.vcfe, e.doc, e.qr);
    }
    free(cfe.p);
    return responder("EnviarDadosVenda", sessao, &r);
}

EXPORTA char *TesteFimAFim(int sessao, const char *cod, const char *dados)
{
    Buf r = {0}, cfe = {0};
    char codigo[8] = "", msg[300] = "";
    Emitido e;
    abrir();
    if (!codigo_ok(cod)) bf(&r, "%06d|%s|%s||", sessao, ativado() ? "09001" : "09002", ativado() ? "Código de ativação inválido" : "SAT ainda não ativado");
    else if (!gerar_cfe(dados ? dados : "", 1, &cfe, &e, codigo, msg)) bf(&r, "%06d|%s|%s||", sessao, codigo, msg);
    else {
        bf(&r, "%06d|09000|Emitido com sucesso|||", sessao);
        base64(&r, (const unsigned char *)cfe.p, cfe.n);
        bf(&r, "|%s%s|%06ld|CFe%s", e.data, e.hora, e.ncfe, e.chave);
    }
    free(cfe.p);
    return responder("TesteFimAFim", sessao, &r);
}

EXPORTA char *CancelarUltimaVenda(int sessao, const char *cod, const char *chave, const char *dadoscancel)
{
    Buf r = {0}, inf = {0}, x = {0}, q = {0}, qr = {0};
    char ch[64], p[1200], erro[200] = "";
    xmlDoc *dc = NULL, *dv = NULL;
    abrir();
    so_digitos(ch, chave, 44);
    if (!codigo_ok(cod)) { bf(&r, "%06d|07001|0000|Código de ativação inválido||", sessao); goto fim; }
    if (strcmp(ch, est("ultimaChave")) || !strcmp(est("ultimaCancelada"), "1") || time(NULL) - atoll(est("ultimaEmissao")) > 30 * 60) {
        bf(&r, "%06d|07002|0000|Cupom inválido||", sessao);
        goto fim;
    }
    dc = xmlReadMemory(dadoscancel ? dadoscancel : "", (int)strlen(dadoscancel ? dadoscancel : ""), NULL, "UTF-8",
                       XML_PARSE_NONET | XML_PARSE_NOERROR | XML_PARSE_NOWARNING);
    xmlNode *raiz = dc ? xmlDocGetRootElement(dc) : NULL;
    xmlNode *infc = raiz && !strcmp((const char *)raiz->name, "CFeCanc") ? filho(raiz, "infCFe") : NULL;
    xmlNode *ide = filho(infc, "ide");
    xmlChar *chCanc = infc ? xmlGetProp(infc, (const xmlChar *)"chCanc") : NULL;
    char chc[64], sh[16], sign[2048];
    so_digitos(chc, chCanc ? (char *)chCanc : "", 44);
    xmlFree(chCanc);
    if (!ide) { strcpy(erro, "Rejeição: XML de cancelamento mal formado"); goto rej; }
    if (strcmp(chc, ch)) { strcpy(erro, "Rejeição: chave do cancelamento difere da chave informada"); goto rej; }
    so_digitos(sh, txt(ide, "CNPJ"), 14);
    const char *s = txt(ide, "signAC");
    sem_espacos(sign, strlen(s ? s : "") < sizeof sign ? s : "");
    const char *assoc = est("associacaoCnpj");
    if (strlen(sh) != 14 || (strncmp(assoc, sh, 14) && strcmp(assoc + (strlen(assoc) > 14 ? 14 : 0), sh)) || strcmp(sign, est("associacaoSignAC"))) {
        strcpy(erro, "Rejeição: vinculação do AC não confere");
        goto rej;
    }
    const char *caixa = txt(ide, "numeroCaixa");
    snprintf(p, sizeof p, "%s/cfe/CFe%s.xml", pasta, ch);
    dv = xmlReadFile(p, "UTF-8", XML_PARSE_NONET | XML_PARSE_NOERROR | XML_PARSE_NOWARNING);
    xmlNode *venda = dv ? filho(xmlDocGetRootElement(dv), "infCFe") : NULL;
    if (!venda) { strcpy(erro, "Rejeição: CF-e de venda não encontrado na memória do SAT"); goto rej; }
    xmlNode *vide = filho(venda, "ide");
    const char *vcfe = txt(filho(venda, "total"), "vCFe");
    xmlNode *vdest = filho(venda, "dest");
    const char *doc = txt(vdest, "CPF") ? txt(vdest, "CPF") : (txt(vdest, "CNPJ") ? txt(vdest, "CNPJ") : "");

    Emitido e;
    time_t t = time(NULL);
    long cnf = cnf_aleatorio();
    e.ncfe = atol(est("nCFe")) % 999999 + 1;
    montar_chave(e.chave, t, e.ncfe, cnf);
    agora(t, e.data, e.hora);
    bf(&q, "%s|%s%s|%s|%s|%s", e.chave, e.data, e.hora, vcfe, doc, sign);
    assinar(&qr, q.p, q.n);

    bf(&inf, "<infCFe Id=\"CFe%s\" chCanc=\"CFe%s\" versao=\"0.07\">", e.chave, ch);
    bel(&inf, "dEmi", txt(vide, "dEmi"));
    bel(&inf, "hEmi", txt(vide, "hEmi"));
    bf(&inf, "<ide><cUF>%.2s</cUF><cNF>%06ld</cNF><mod>59</mod><nserieSAT>%09ld</nserieSAT><nCFe>%06ld</nCFe>", e.chave, cnf,
       atol(est("nserieSAT")), e.ncfe);
    bf(&inf, "<dEmi>%s</dEmi><hEmi>%s</hEmi><cDV>%c</cDV><tpAmb>2</tpAmb>", e.data, e.hora, e.chave[43]);
    bel(&inf, "CNPJ", sh);
    bel(&inf, "signAC", sign);
    bel(&inf, "assinaturaQRCODE", qr.p ? qr.p : "");
    bel(&inf, "numeroCaixa", caixa ? caixa : txt(vide, "numeroCaixa"));
    bs(&inf, "</ide>");
    serializa(&inf, filho(venda, "emit"));
    serializa(&inf, vdest);
    bs(&inf, "<total>");
    bel(&inf, "vCFe", vcfe);
    bs(&inf, "</total></infCFe>");
    char id[50];
    snprintf(id, sizeof id, "CFe%s", e.chave);
    bs(&x, "<CFeCanc>");
    bs(&x, inf.p);
    assinatura_xml(&x, inf.p, id);
    bs(&x, "</CFeCanc>");

    salvar_cfe("ADC", e.chave, x.p);
    est_setl("nCFe", e.ncfe);
    est_set("ultimaCancelada", "1");
    salvar();
    bf(&r, "%06d|07000|0000|Cupom cancelado com sucesso + conteúdo CF-eSAT cancelado.|||", sessao);
    base64(&r, (const unsigned char *)x.p, x.n);
    bf(&r, "|%s%s|CFe%s|%s|%s|%s", e.data, e.hora, e.chave, vcfe, doc, qr.p ? qr.p : "");
    goto fim;
rej:
    bf(&r, "%06d|07007|1999|%s||", sessao, erro);
fim:
    if (dc) xmlFreeDoc(dc);
    if (dv) xmlFreeDoc(dv);
    liberar_textos();
    free(inf.p);
    free(x.p);
    free(q.p);
    free(qr.p);
    return responder("CancelarUltimaVenda", sessao, &r);
}

EXPORTA char *ConsultarSAT(int sessao)
{
    Buf r = {0};
    abrir();
    bf(&r, "%06d|08000|SAT em operação||", sessao);
    return responder("ConsultarSAT", sessao, &r);
}

static long long bytes_cfe(void)
{
    char p[1100], f[1400];
    long long total = 0;
    snprintf(p, sizeof p, "%s/cfe", pasta);
    DIR *d = opendir(p);
    struct dirent *de;
    struct stat st;
    while (d && (de = readdir(d))) {
        snprintf(f, sizeof f, "%s/%s", p, de->d_name);
        if (de->d_name[0] != '.' && !stat(f, &st)) total += st.st_size;
    }
    if (d) closedir(d);
    return total;
}

static void data_asn1(char *dst, const ASN1_TIME *t)
{
    struct tm tm;
    dst[0] = 0;
    if (t && ASN1_TIME_to_tm(t, &tm)) strftime(dst, 9, "%Y%m%d", &tm);
}

EXPORTA char *ConsultarStatusOperacional(int sessao, const char *codAtivacao)
{
    Buf r = {0};
    abrir();
    if (!codigo_ok(codAtivacao)) bf(&r, "%06d|10001|Código de ativação inválido||", sessao);
    else {
        char d[9], h[7], du[9] = "", hu[7] = "", emi[9], ven[9];
        agora(time(NULL), d, h);
        if (*est("ultimaEmissao")) agora((time_t)atoll(est("ultimaEmissao")), du, hu);
        carregar_chaves();
        data_asn1(emi, X509_get0_notBefore(cert_sat));
        data_asn1(ven, X509_get0_notAfter(cert_sat));
        bf(&r, "%06d|10000|Resposta com Sucesso.|||%09ld|DHCP|127.000.000.001|00:00:00:00:00:00|255.000.000.000|000.000.000.000|"
           "000.000.000.000|000.000.000.000|CONECTADO|ALTO|2 GB|%lld KB|%s%s|01.00.00|00.07|", sessao, atol(est("nserieSAT")),
           (bytes_cfe() + 1023) / 1024, d, h);
        bf(&r, "%s|%s|%s|%s%s|%s%s|%s|%s|0", est("ultimaChave"), est("primeiraChave"), est("ultimaChave"), du, hu, du, hu, emi, ven);
    }
    return responder("ConsultarStatusOperacional", sessao, &r);
}

EXPORTA char *AssociarAssinatura(int sessao, const char *cod, const char *cnpj, const char *sign_cnpj)
{
    Buf r = {0};
    char cnpjs[64], sign[2048] = "";
    abrir();
    so_digitos(cnpjs, cnpj, 40);
    if (sign_cnpj && strlen(sign_cnpj) < sizeof sign) sem_espacos(sign, sign_cnpj);
    size_t n = strlen(sign);
    int b64 = n == 344 && sign[343] == '=';
    for (size_t i = 0; b64 && i < n; i++)
        if (!isalnum((unsigned char)sign[i]) && sign[i] != '+' && sign[i] != '/' && !(sign[i] == '=' && i >= 342)) b64 = 0;
    if (!codigo_ok(cod)) bf(&r, "%06d|13001|0000|Código de ativação inválido||", sessao);
    else if (!cnpj || strlen(cnpjs) != 28 || strlen(cnpj) != 28 || strcmp(cnpjs + 14, est("cnpj")))
        bf(&r, "%06d|13004|0000|CNPJ da Software House + CNPJ do emitente difere do informado||", sessao);
    else if (!b64) bf(&r, "%06d|13003|0000|Assinatura fora do padrão informado||", sessao);
    else {
        est_set("associacaoCnpj", cnpjs);
        est_set("associacaoSignAC", sign);
        salvar();
        bf(&r, "%06d|13000|0000|Assinatura do AC Registrada||", sessao);
    }
    return responder("AssociarAssinatura", sessao, &r);
}

EXPORTA char *ExtrairLogs(int sessao, const char *cod_ativacao)
{
    Buf r = {0}, log = {0};
    abrir();
    if (!codigo_ok(cod_ativacao)) bf(&r, "%06d|%s||", sessao, ativado() ? "15001|Código de ativação inválido" : "15002|SAT ainda não ativado");
    else {
        char p[1100], blk[4096];
        caminho(p, "log.txt");
        FILE *f = fopen(p, "r");
        size_t n;
        while (f && (n = fread(blk, 1, sizeof blk, f)) > 0) bput(&log, blk, n);
        if (f) fclose(f);
        bf(&r, "%06d|15000|Transferência completa|||", sessao);
        base64(&r, (const unsigned char *)(log.p ? log.p : ""), log.n);
    }
    free(log.p);
    return responder("ExtrairLogs", sessao, &r);
}
