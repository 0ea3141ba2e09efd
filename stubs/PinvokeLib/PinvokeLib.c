/*
 * Stand-in for PinvokeLib.dll, the program's native licensing and port helper, written from the
 * calls the program makes. It keeps the computer id, derives the settings key from it, answers
 * each of the program's text codes with a neutral placeholder naming the code ("#9"; the
 * computer id of code 100 is computed), always refuses the licence (the program stays in evaluation
 * mode) and lists serial ports: /dev/ttyS0-3 where present, and the stand-in OPN-2001 scanner on
 * COM<OPN2001SIM_PORT> (default 7; 0 leaves it unplugged). Built with gcc as libPinvokeLib.so,
 * which Mono's DllImport finds for "PinvokeLib.dll".
 */
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>
#include <stdint.h>

typedef int (*callback_t)(void);

static char computer_id[100] = "";
static char port_names[8][32];
static char port_descriptions[8][96];

static uint64_t fnv1a(const char *text, uint64_t seed)
{
	uint64_t hash = 1469598103934665603ULL ^ seed;
	for (; *text; text++) {
		hash ^= (unsigned char)*text;
		hash *= 1099511628211ULL;
	}
	return hash;
}

void InitBasePGBL(const char *id)
{
	snprintf(computer_id, sizeof(computer_id), "%s", id ? id : "");
}

/* A 32-character key derived from the computer id given to InitBasePGBL. */
void GetBCode(char *buffer)
{
	sprintf(buffer, "%016llX%016llX", (unsigned long long)fnv1a(computer_id, 1), (unsigned long long)fnv1a(computer_id, 2));
}

/* The licence check: no registration is valid here, so neither callback is called. */
void initTaltaVioAPP(callback_t loaded, callback_t licensed, const char *registered_to, const char *code)
{
	(void)loaded; (void)licensed; (void)registered_to; (void)code;
}

/* The program's texts stay hidden: each code is answered with a placeholder that names it ("#12"),
 * except code 100, the computer id, which is data computed from the id given to InitBasePGBL. */
void GetResText(char *buffer, int code)
{
	if (code == 100)
		sprintf(buffer, "%s-%08llX", computer_id, (unsigned long long)(fnv1a(computer_id, 3) & 0xFFFFFFFFULL));
	else
		sprintf(buffer, "#%d", code);
}

static int add_port(int *slots, const char **names, const char **descriptions, int count, int size, int number, const char *description)
{
	if (count >= size || count >= 8)
		return count;
	slots[count] = number;
	snprintf(port_names[count], sizeof(port_names[count]), "COM%d", number);
	snprintf(port_descriptions[count], sizeof(port_descriptions[count]), "%s", description);
	names[count] = port_names[count];
	descriptions[count] = port_descriptions[count];
	return count + 1;
}

/* Fills slot numbers, "COMn" names and descriptions; returns how many ports were found. */
int FindSerialComm(int *slots, const char **names, const char **descriptions, int size)
{
	int count = 0;
	char path[32], description[64];
	const char *sim_port = getenv("OPN2001SIM_PORT");
	int i;

	for (i = 0; i < 4; i++) {
		snprintf(path, sizeof(path), "/dev/ttyS%d", i);
		if (access(path, F_OK) == 0) {
			snprintf(description, sizeof(description), "Communications Port (ttyS%d)", i);
			count = add_port(slots, names, descriptions, count, size, i + 1, description);
		}
	}
	if (!sim_port || atoi(sim_port) > 0) /* OPN2001SIM_PORT=0: the scanner is unplugged */
		count = add_port(slots, names, descriptions, count, size, sim_port ? atoi(sim_port) : 7, "Opticon OPN-2001 USB Serial (stand-in)");
	return count;
}
