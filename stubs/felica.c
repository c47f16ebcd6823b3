/* Stand-in for the PaSoRi card reader library (FelicaLib.dll), built as libFelicaLib.so beside
 * dakoku.exe. The card on the reader is read from the text file named by FELICA_CARD_FILE:
 * no file means no reader, an empty file means no card, 16 hex digits mean that card (its IDm). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

typedef struct { uint8_t idm[8]; } felica;

static int reader;

void *pasori_init(void) { return &reader; }
void pasori_term(void *p) { (void)p; }
void pasori_close(void *p) { (void)p; }

int pasori_open(void *p)
{
    const char *path = getenv("FELICA_CARD_FILE");
    FILE *f;
    (void)p;
    if (path == NULL || (f = fopen(path, "r")) == NULL)
        return -1;
    fclose(f);
    return 0;
}

felica *felica_polling(void *p, uint16_t systemcode, uint8_t rfu, uint8_t timeslot)
{
    const char *path = getenv("FELICA_CARD_FILE");
    char text[64] = {0};
    unsigned int byte;
    felica *card;
    FILE *f;
    int i;
    (void)p; (void)systemcode; (void)rfu; (void)timeslot;
    if (path == NULL || (f = fopen(path, "r")) == NULL)
        return NULL;
    i = (int)fread(text, 1, sizeof text - 1, f);
    fclose(f);
    if (i < 16)
        return NULL;
    card = calloc(1, sizeof *card);
    for (i = 0; i < 8; i++) {
        if (sscanf(text + 2 * i, "%2x", &byte) != 1) {
            free(card);
            return NULL;
        }
        card->idm[i] = (uint8_t)byte;
    }
    return card;
}

void felica_getidm(felica *f, uint8_t *data) { memcpy(data, f->idm, 8); }
void felica_free(felica *f) { free(f); }
