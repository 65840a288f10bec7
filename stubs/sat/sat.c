/* Stand-in for the SAT fiscal device and its ER-SAT library (dllsat.dll): emits CF-e from the
 * program's XML, keeps its state in sat_estado.txt and its call log in sat_log.txt (working dir).
 * Build: gcc -shared -fPIC -O2 -o libdllsat.so sat.c */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define SERIE "900000001"

static char *resposta;           /* reply returned to the caller (owned here) */
static int ultimo_cfe, ultima_sessao;
static char *ultima_resposta;
static char agora[15];           /* YYYYMMDDHHMMSS of this call */

static char *ler_arquivo(const char *nome)
{
    FILE *f = fopen(nome, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *s = malloc(n + 1);
    s[fread(s, 1, n, f)] = 0;
    fclose(f);
    return s;
}

static void carregar(void)
{
    time_t t = time(NULL);
    strftime(agora, sizeof agora, "%Y%m%d%H%M%S", localtime(&t));
    static int semente;
    if (!semente++) srand((unsigned)t ^ (unsigned)getpid());
    ultimo_cfe = ultima_sessao = 0;
    free(ultima_resposta);
    ultima_resposta = NULL;
    char *s = ler_arquivo("sat_estado.txt"), *p;
    if (!s) return;
    sscanf(s, "%d %d", &ultimo_cfe, &ultima_sessao);
    if ((p = strchr(s, '\n')) && (p = strchr(p + 1, '\n')))
    {
        ultima_resposta = strdup(p + 1);
        ultima_resposta[strcspn(ultima_resposta, "\n")] = 0;
    }
    free(s);
}

/* Formats the reply, logs it and, unless it is a session query, keeps it as the last session. */
static char *responder(const char *funcao, int sessao, const char *fmt, ...)
{
    va_list a, b;
    va_start(a, fmt);
    va_copy(b, a);
    int n = vsnprintf(NULL, 0, fmt, a);
    resposta = realloc(resposta, n + 1);
    vsnprintf(resposta, n + 1, fmt, b);
    va_end(a);
    va_end(b);

    FILE *f = fopen("sat_log.txt", "ab");
    if (f)
    {
        int campos = 0, i = 0;
        while (resposta[i] && !(resposta[i] == '|' && ++campos == 4)) i++;
        fprintf(f, "%.8s %.6s %s: %.*s\n", agora, agora + 8, funcao, i, resposta);
        fclose(f);
    }
    if (strcmp(funcao, "ConsultarNumeroSessao") != 0)
    {
        ultima_sessao = sessao;
        free(ultima_resposta);
        ultima_resposta = strdup(resposta);
    }
    if ((f = fopen("sat_estado.txt", "wb")))
    {
        fprintf(f, "%d\n%d\n%s\n", ultimo_cfe, ultima_sessao, ultima_resposta ? ultima_resposta : "");
        fclose(f);
    }
    return resposta;
}

static char *base64(const unsigned char *d, size_t n)
{
    static const char t[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    char *s = malloc(4 * ((n + 2) / 3) + 1), *o = s;
    for (size_t i = 0; i < n; i += 3)
    {
        unsigned v = d[i] << 16 | (i + 1 < n ? d[i + 1] << 8 : 0) | (i + 2 < n ? d[i + 2] : 0);
        *o++ = t[v >> 18 & 63];
        *o++ = t[v >> 12 & 63];
        *o++ = i + 1 < n ? t[v >> 6 & 63] : '=';
        *o++ = i + 2 < n ? t[v & 63] : '=';
    }
    *o = 0;
    return s;
}

/* Copies the text of <nome> found between ini and fim into out; 0 if absent. */
static int tag(const char *ini, const char *fim, const char *nome, char *out, size_t n)
{
    char abre[64];
    snprintf(abre, sizeof abre, "<%s>", nome);
    const char *p = strstr(ini, abre);
    if (!p || (fim && p >= fim)) return 0;
    p += strlen(abre);
    size_t k = strcspn(p, "<");
    if (k >= n) k = n - 1;
    memcpy(out, p, k);
    out[k] = 0;
    return 1;
}

/* Inserts txt at offset pos of the malloc'd string *s. */
static void inserir(char **s, size_t pos, const char *txt)
{
    size_t n = strlen(*s), k = strlen(txt);
    *s = realloc(*s, n + k + 1);
    memmove(*s + pos + k, *s + pos, n - pos + 1);
    memcpy(*s + pos, txt, k);
}

/* Decimal with '.' into a double, by hand (the host process may use a decimal-comma locale). */
static double numero(const char *s)
{
    double v = 0, f = 0;
    for (; *s >= '0' && *s <= '9'; s++) v = v * 10 + (*s - '0');
    if (*s == '.')
        for (f = 0.1, s++; *s >= '0' && *s <= '9'; s++, f /= 10) v += (*s - '0') * f;
    return v;
}

static long long centavos(double v) { return (long long)(v * 100 + 0.5 + 1e-7); }

static void valor(char *out, long long c) { sprintf(out, "%lld.%02lld", c / 100, c % 100); }

/* Emits a CF-e (or CF-e de cancelamento) from xml: returns the new XML and fills key, vCFe,
 * the receiver's CPF/CNPJ and the QR-code signature. */
static char *emitir(const char *xml, int ncfe, const char *cnpj, int eh_venda,
                    char *chave, char *vcfe, char *doc, char **assinatura)
{
    char *s = strdup(xml), buf[512], a[64], b[64];
    long long soma = 0;

    /* each prod gains vProd and vItem (after vDesc, else after vUnCom) */
    for (char *p = strstr(s, "<prod>"); p; p = strstr(p, "<prod>"))
    {
        char *fim = strstr(p, "</prod>");
        if (!fim) break;
        double q = tag(p, fim, "qCom", a, sizeof a) ? numero(a) : 0;
        double u = tag(p, fim, "vUnCom", a, sizeof a) ? numero(a) : 0;
        long long desc = tag(p, fim, "vDesc", a, sizeof a) ? centavos(numero(a)) : 0;
        long long prod = centavos(q * u);
        char *depois = strstr(p, "</vDesc>");
        if (!depois || depois > fim) depois = strstr(p, "</vUnCom>");
        if (!depois || depois > fim) depois = fim;
        else depois = strchr(depois, '>') + 1;
        valor(a, prod);
        valor(b, prod - desc);
        snprintf(buf, sizeof buf, "<vProd>%s</vProd><vItem>%s</vItem>", a, b);
        size_t off = depois - s;
        inserir(&s, off, buf);
        soma += prod - desc;
        p = s + off + strlen(buf);
    }
    valor(vcfe, soma);
    if (!eh_venda)
    {
        char *t = strstr(s, "<total>");
        if (!t || !tag(t, NULL, "vCFe", vcfe, 32)) strcpy(vcfe, "0.00");
    }

    /* receiver */
    doc[0] = 0;
    char *d = strstr(s, "<dest>");
    if (d && !tag(d, strstr(d, "</dest>"), "CNPJ", doc, 15)) tag(d, strstr(d, "</dest>"), "CPF", doc, 15);

    /* key: 35 + YYMM + CNPJ + 59 + series + number + cNF + check digit */
    int cnf = 100000 + rand() % 900000;
    snprintf(chave, 64, "35%.4s%-14.14s59%s%06u%06u", agora + 2, cnpj, SERIE, (unsigned)ncfe % 1000000u, (unsigned)cnf);
    for (int i = 6; i < 20; i++) if (chave[i] == ' ') chave[i] = '0';
    int soma11 = 0;
    for (int i = 42, w = 2; i >= 0; i--, w = w == 9 ? 2 : w + 1) soma11 += (chave[i] - '0') * w;
    int dv = soma11 % 11 < 2 ? 0 : 11 - soma11 % 11;
    chave[43] = '0' + dv;
    chave[44] = 0;

    /* signature: Base64 of bytes mixed from the key and the values (the device's own, not a real one) */
    unsigned char ass[64];
    snprintf(buf, sizeof buf, "%s|%s|%s|%s", chave, agora, vcfe, doc);
    for (int i = 0; i < 64; i++)
    {
        unsigned h = 2166136261u ^ i;
        for (char *c = buf; *c; c++) h = (h ^ (unsigned char)*c) * 16777619u;
        ass[i] = h >> 24;
    }
    *assinatura = base64(ass, sizeof ass);

    /* ide gains its fields, infCFe its Id, total its vCFe */
    char *ide = strstr(s, "</ide>");
    if (ide)
    {
        char *campos = malloc(strlen(*assinatura) + 300);
        sprintf(campos, "<cNF>%06d</cNF><nserieSAT>%s</nserieSAT><nCFe>%06d</nCFe><dEmi>%.8s</dEmi>"
                "<hEmi>%.6s</hEmi><cDV>%d</cDV><assinaturaQRCODE>%s</assinaturaQRCODE>",
                cnf, SERIE, ncfe, agora, agora + 8, dv, *assinatura);
        inserir(&s, ide - s, campos);
        free(campos);
    }
    char *inf = strstr(s, "<infCFe");
    snprintf(buf, sizeof buf, " Id=\"CFe%s\"", chave);
    inserir(&s, inf - s + 7, buf);
    if (eh_venda)
    {
        char *t = strstr(s, "<total");
        snprintf(buf, sizeof buf, "<vCFe>%s</vCFe>", vcfe);
        if (t && !strncmp(t, "<total/>", 8))
        {
            size_t off = t - s + 7;
            memmove(t + 6, t + 8, strlen(t + 8) + 1);
            inserir(&s, off - 1, ">");
            inserir(&s, off, "</total>");
            inserir(&s, off, buf);
        }
        else if (t && !strncmp(t, "<total>", 7))
            inserir(&s, t - s + 7, buf);
    }
    return s;
}

static int codigo_ok(const char *codigo)
{
    return codigo && strcmp(codigo, "12345678") == 0;
}

static int cnpj_emitente(const char *xml, char *cnpj)
{
    const char *e = strstr(xml, "<emit>");
    cnpj[0] = 0;
    return e && tag(e, strstr(e, "</emit>"), "CNPJ", cnpj, 15);
}

static char *venda(const char *funcao, int sessao, const char *codigo, const char *dados, int teste)
{
    carregar();
    const char *ok = teste ? "09000" : "06000";
    if (!codigo_ok(codigo))
        return responder(funcao, sessao, "%d|%s|0000|Código de ativação inválido|||", sessao, teste ? "09001" : "06001");
    if (!dados || !strstr(dados, "<CFe>") || !strstr(dados, "<infCFe") || !strstr(dados, "<det"))
        return responder(funcao, sessao, "%d|%s|1999|Erro de validação do conteúdo.|||", sessao, teste ? "09010" : "06010");

    char cnpj[16], chave[64], vcfe[32], doc[16], *ass;
    cnpj_emitente(dados, cnpj);
    int n = ultimo_cfe + 1;
    char *xml = emitir(dados, n, cnpj, 1, chave, vcfe, doc, &ass);
    char *b64 = base64((unsigned char *)xml, strlen(xml));
    if (teste)
        responder(funcao, sessao, "%d|%s|Emitido com sucesso em teste|0000||%s|%s|%06d|CFe%s",
                  sessao, ok, b64, agora, n, chave);
    else
    {
        ultimo_cfe = n;
        responder(funcao, sessao, "%d|%s|0000|Emitido com sucesso + conteúdo notas.|||%s|%s|CFe%s|%s|%s|%s",
                  sessao, ok, b64, agora, chave, vcfe, doc, ass);
    }
    free(xml);
    free(b64);
    free(ass);
    return resposta;
}

char *EnviarDadosVenda(int numeroSessao, const char *codigoDeAtivacao, const char *dadosVenda)
{
    return venda("EnviarDadosVenda", numeroSessao, codigoDeAtivacao, dadosVenda, 0);
}

char *TesteFimAFim(int numeroSessao, const char *codigoDeAtivacao, const char *dadosVenda)
{
    return venda("TesteFimAFim", numeroSessao, codigoDeAtivacao, dadosVenda, 1);
}

char *CancelarUltimaVenda(int numeroSessao, const char *codigoAtivacao, const char *chave, const char *dadosCancelamento)
{
    const char *f = "CancelarUltimaVenda";
    carregar();
    if (!codigo_ok(codigoAtivacao))
        return responder(f, numeroSessao, "%d|07001|0000|Código de ativação inválido|||", numeroSessao);
    if (!chave || strncmp(chave, "CFe", 3) || strlen(chave) != 47 || strspn(chave + 3, "0123456789") != 44)
        return responder(f, numeroSessao, "%d|07007|0000|Chave de acesso inválida|||", numeroSessao);
    if (!dadosCancelamento || !strstr(dadosCancelamento, "<CFeCanc>") || !strstr(dadosCancelamento, "<infCFe"))
        return responder(f, numeroSessao, "%d|07010|1999|Erro de validação do conteúdo.|||", numeroSessao);

    char cnpj[16], nova[64], vcfe[32], doc[16], *ass;
    memcpy(cnpj, chave + 3 + 6, 14);   /* the cancelled sale's emitter, from its key */
    cnpj[14] = 0;
    ultimo_cfe++;
    char *xml = emitir(dadosCancelamento, ultimo_cfe, cnpj, 0, nova, vcfe, doc, &ass);
    char *b64 = base64((unsigned char *)xml, strlen(xml));
    responder(f, numeroSessao, "%d|07000|0000|Cupom cancelado com sucesso + conteúdo CF-e-SAT cancelado.|||%s|%s|CFe%s|%s|%s|%s",
              numeroSessao, b64, agora, nova, vcfe, doc, ass);
    free(xml);
    free(b64);
    free(ass);
    return resposta;
}

char *ConsultarNumeroSessao(int numeroSessao, const char *codigoAtivacao, int cNumeroDeSessao)
{
    const char *f = "ConsultarNumeroSessao";
    carregar();
    if (!codigo_ok(codigoAtivacao))
        return responder(f, numeroSessao, "%d|11001|0000|Código de ativação inválido|||", numeroSessao);
    if (cNumeroDeSessao != ultima_sessao || !ultima_resposta)
        return responder(f, numeroSessao, "%d|11003|0000|Sessão não existe|||", numeroSessao);
    return responder(f, numeroSessao, "%s", ultima_resposta);
}

char *ExtrairLogs(int numeroSessao, const char *codigoAtivacao)
{
    carregar();
    if (!codigo_ok(codigoAtivacao))
        return responder("ExtrairLogs", numeroSessao, "%d|15001|0000|Código de ativação inválido|||", numeroSessao);
    char *log = ler_arquivo("sat_log.txt");
    char *b64 = base64((unsigned char *)(log ? log : ""), log ? strlen(log) : 0);
    responder("ExtrairLogs", numeroSessao, "%d|15000|0000|Transferência completa||%s", numeroSessao, b64);
    free(log);
    free(b64);
    return resposta;
}
