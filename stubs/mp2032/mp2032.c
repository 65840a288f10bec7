/* Stand-in for the Bematech MP-4200 TH printer library (mp2032.dll): instead of printing,
   appends the text to MP4200-<port>.txt in the working directory; a cut is a line of dashes.
   Build: gcc -shared -fPIC -O2 -o libmp2032.so mp2032.c */
#include <stdio.h>

static FILE *saida = NULL;

int IniciaPorta(char *porta)
{
    char nome[256];
    if (saida)
        fclose(saida);
    snprintf(nome, sizeof nome, "MP4200-%s.txt", porta);
    saida = fopen(nome, "a");
    return saida ? 1 : 0;
}

static int BematechTX(char *texto)
{
    if (!saida || fputs(texto, saida) == EOF)
        return 0;
    fflush(saida);
    return 1;
}

/* Os atributos de letra (tipo, itálico, sublinhado, expandido, enfatizado) não mudam o texto. */
int FormataTX(char *texto, int tipoLetra, int italico, int sublinhado, int expandido, int enfatizado)
{
    (void)tipoLetra; (void)italico; (void)sublinhado; (void)expandido; (void)enfatizado;
    return BematechTX(texto);
}

int AcionaGuilhotina(int modo)
{
    (void)modo;
    return BematechTX("------------------------------------------------\n");
}

int FechaPorta(void)
{
    if (!saida)
        return 0;
    fclose(saida);
    saida = NULL;
    return 1;
}
