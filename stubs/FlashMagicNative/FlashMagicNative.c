/*
 * Stand-in for the Flash Magic native libraries FlashMagicARM.dll (used by 089) and FlashMagic.dll
 * (used by 090), which talk to an NXP microcontroller's ISP bootloader over a COM port. Not served
 * and Windows-only, so this plain device stand-in answers the calls the wrappers make for one
 * programming cycle (061's FirmwareUpdateService: set default timeouts, connect, erase, program2,
 * verify, disconnect). Built by gcc from the 089/090 project files as libFlashMagicARM.so and
 * libFlashMagic.so, which Mono loads for DllImport("FlashMagicARM.dll") / ("FlashMagic.dll").
 *
 * It acts as a device with a 512 KB flash held in memory for the life of the process:
 *  - connect opens the named COM port (any path that can be opened read/write, e.g. a pty or a
 *    file) and fails when it cannot; it reports the requested baud rate as the connected one;
 *  - erase (whole chip only) sets every byte to 0xFF, sector by sector;
 *  - program2 reads the Intel HEX file it is given and writes its data (flash semantics: a write
 *    can only clear bits);
 *  - verify reads the hex file again and compares it with the flash;
 *  - disconnect closes the port.
 * Every call returns a pointer to one static result block {int32 result; byte data[128];
 * char details[400]} packed, as the wrappers read it. Result codes match
 * stubs/ALRILIX.FlashMagic.Common (Errors): 0 OK, 3 argument, and the stand-in's own 4 port /
 * not connected, 5 hex file, 6 verify difference, 7 cancelled by the progress callback.
 * Parameters that 061 passes as zero and that only matter for a real chip (checksums, fill,
 * protect ISP, production tasks, finishing options) are ignored.
 */
#include <fcntl.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define FM_OK 0
#define FM_ARGUMENT 3
#define FM_PORT 4
#define FM_FILE 5
#define FM_VERIFY 6
#define FM_CANCELLED 7

#define FLASH_SIZE (512 * 1024)
#define ERASE_ALL (-1)
/* LPC17xx layout: sixteen 4 KB sectors, then 32 KB sectors up to the end of the flash. */
#define SMALL_SECTORS 16
#define SMALL_SECTOR_SIZE 0x1000
#define LARGE_SECTOR_SIZE 0x8000
#define SECTOR_COUNT (SMALL_SECTORS + (FLASH_SIZE - SMALL_SECTORS * SMALL_SECTOR_SIZE) / LARGE_SECTOR_SIZE)
/* The user-code checksum word of the vector table, skipped by verify when asked to. */
#define CHECKSUM_LOC 0x1C

typedef int (*progress_func)(int status, unsigned int value, unsigned int value2, void *param);

#pragma pack(push, 1)
typedef struct
{
	int result;
	unsigned char data[128];
	char details[400];
} results_t;
#pragma pack(pop)

/* Mirrors COMOptions in ALRILIX.FlashMagic.Common (sequential layout, port held inline). */
typedef struct
{
	double osc;
	char port[260];
	int baudrate;
	int selecteddevice;
	int highspeed;
	int clocks;
	int halfduplex;
	int hwconfig;
	int hwt1;
	int hwt2;
	int maxbaudrate;
	int usinginterface;
	int interfacetype;
	int protocoloptions;
} com_options_t;

static results_t results;
static unsigned char flash[FLASH_SIZE];
static int flash_ready = 0;
static int port_fd = -1;

static results_t *answer(int code, const char *format, ...)
{
	va_list args;
	memset(&results, 0, sizeof(results));
	results.result = code;
	va_start(args, format);
	vsnprintf(results.details, sizeof(results.details), format, args);
	va_end(args);
	return &results;
}

static unsigned int sector_of(unsigned int address)
{
	if (address < SMALL_SECTORS * SMALL_SECTOR_SIZE)
		return address / SMALL_SECTOR_SIZE;
	return SMALL_SECTORS + (address - SMALL_SECTORS * SMALL_SECTOR_SIZE) / LARGE_SECTOR_SIZE;
}

static unsigned int sector_start(unsigned int sector)
{
	if (sector < SMALL_SECTORS)
		return sector * SMALL_SECTOR_SIZE;
	return SMALL_SECTORS * SMALL_SECTOR_SIZE + (sector - SMALL_SECTORS) * LARGE_SECTOR_SIZE;
}

static void ensure_flash(void)
{
	if (!flash_ready)
	{
		memset(flash, 0xFF, sizeof(flash));
		flash_ready = 1;
	}
}

static int hex_value(const char *text, int digits, unsigned int *value)
{
	unsigned int v = 0;
	for (int i = 0; i < digits; i++)
	{
		char c = text[i];
		v <<= 4;
		if (c >= '0' && c <= '9') v |= (unsigned int)(c - '0');
		else if (c >= 'A' && c <= 'F') v |= (unsigned int)(c - 'A' + 10);
		else if (c >= 'a' && c <= 'f') v |= (unsigned int)(c - 'a' + 10);
		else return 0;
	}
	*value = v;
	return 1;
}

/*
 * Reads an Intel HEX file and hands each data byte to visit(address, byte). Progress is reported
 * once per sector entered. Returns NULL on success, or the result block describing the failure.
 * visit may itself fail by returning a result block.
 */
typedef results_t *(*visit_func)(unsigned int address, unsigned char value, void *state);

static results_t *walk_hex(const char *path, visit_func visit, void *state, progress_func progress, void *param)
{
	char line[1024];
	unsigned int base = 0, last_sector = (unsigned int)-1;
	int line_number = 0;
	FILE *file;

	if (path == NULL || (file = fopen(path, "r")) == NULL)
		return answer(FM_FILE, "Unable to open file %s", path ? path : "(null)");

	while (fgets(line, sizeof(line), file) != NULL)
	{
		unsigned int count, address = 0, type = 0, value, sum;
		unsigned char bytes[255];
		size_t length = strcspn(line, "\r\n");
		line[length] = '\0';
		line_number++;
		if (length == 0)
			continue;
		if (line[0] != ':' || length < 11 || !hex_value(line + 1, 2, &count) || length != 11 + count * 2)
		{
			fclose(file);
			return answer(FM_FILE, "Invalid hex record on line %d of %s", line_number, path);
		}
		sum = 0;
		for (unsigned int i = 0; i < count + 5; i++)
		{
			if (!hex_value(line + 1 + i * 2, 2, &value))
			{
				fclose(file);
				return answer(FM_FILE, "Invalid hex record on line %d of %s", line_number, path);
			}
			sum += value;
			if (i >= 4 && i < count + 4)
				bytes[i - 4] = (unsigned char)value;
		}
		if ((sum & 0xFF) != 0)
		{
			fclose(file);
			return answer(FM_FILE, "Checksum error on line %d of %s", line_number, path);
		}
		hex_value(line + 3, 4, &address);
		hex_value(line + 7, 2, &type);
		switch (type)
		{
		case 0x00:
			for (unsigned int i = 0; i < count; i++)
			{
				unsigned int target = base + address + i;
				results_t *failure;
				if (target >= FLASH_SIZE)
				{
					fclose(file);
					return answer(FM_FILE, "Address 0x%08X on line %d of %s is outside the flash", target, line_number, path);
				}
				if (sector_of(target) != last_sector)
				{
					last_sector = sector_of(target);
					if (progress != NULL && progress(0, last_sector, SECTOR_COUNT, param) == 0)
					{
						fclose(file);
						return answer(FM_CANCELLED, "Operation cancelled");
					}
				}
				if ((failure = visit(target, bytes[i], state)) != NULL)
				{
					fclose(file);
					return failure;
				}
			}
			break;
		case 0x01:
			fclose(file);
			return NULL;
		case 0x02:
		case 0x04:
			if (count != 2)
			{
				fclose(file);
				return answer(FM_FILE, "Invalid address record on line %d of %s", line_number, path);
			}
			if (type == 0x02)
				base = (((unsigned int)bytes[0] << 8) | bytes[1]) << 4;
			else
				base = (((unsigned int)bytes[0] << 8) | bytes[1]) << 16;
			break;
		case 0x03:
		case 0x05:
			break;
		default:
			fclose(file);
			return answer(FM_FILE, "Unknown record type %02X on line %d of %s", type, line_number, path);
		}
	}
	fclose(file);
	return NULL;
}

static results_t *program_byte(unsigned int address, unsigned char value, void *state)
{
	(void)state;
	flash[address] &= value;
	return NULL;
}

static results_t *verify_byte(unsigned int address, unsigned char value, void *state)
{
	int ignore_checksum = *(int *)state;
	if (ignore_checksum && address >= CHECKSUM_LOC && address < CHECKSUM_LOC + 4)
		return NULL;
	if (flash[address] != value)
		return answer(FM_VERIFY, "Verify failed at address 0x%08X: read 0x%02X, expected 0x%02X", address, flash[address], value);
	return NULL;
}

static results_t *not_connected(void)
{
	return answer(FM_PORT, "No device is connected");
}

void _fm_set_default_timeouts(void)
{
	/* Nothing to set: the stand-in exchanges nothing over the port, so it never waits for an
	   answer that a timeout would bound. */
}

results_t *_fm_connect(void *options, int optionssize)
{
	com_options_t *o = (com_options_t *)options;
	char port[sizeof(o->port) + 1];
	int baud;

	if (options == NULL || optionssize != (int)sizeof(com_options_t))
		return answer(FM_ARGUMENT, "Unexpected connect options (size %d, expected %d)", optionssize, (int)sizeof(com_options_t));
	memcpy(port, o->port, sizeof(o->port));
	port[sizeof(o->port)] = '\0';
	if (port_fd >= 0)
	{
		close(port_fd);
		port_fd = -1;
	}
	port_fd = open(port, O_RDWR | O_NOCTTY | O_NONBLOCK);
	if (port_fd < 0)
		return answer(FM_PORT, "Unable to open COM port %s", port);
	ensure_flash();
	baud = o->baudrate;
	answer(FM_OK, "Connected");
	results.data[0] = (unsigned char)(baud >> 24);
	results.data[1] = (unsigned char)(baud >> 16);
	results.data[2] = (unsigned char)(baud >> 8);
	results.data[3] = (unsigned char)baud;
	return &results;
}

results_t *_fm_disconnect(void)
{
	if (port_fd >= 0)
	{
		close(port_fd);
		port_fd = -1;
	}
	return answer(FM_OK, "Disconnected");
}

results_t *_fm_erase(int mode, int *blocks, int protectisp, progress_func progress, void *param, const char *path)
{
	(void)blocks;
	(void)protectisp;
	(void)path;
	if (port_fd < 0)
		return not_connected();
	if (mode != ERASE_ALL)
		return answer(FM_ARGUMENT, "Erase type %d is not supported", mode);
	for (unsigned int sector = 0; sector < SECTOR_COUNT; sector++)
	{
		unsigned int end = sector + 1 < SECTOR_COUNT ? sector_start(sector + 1) : FLASH_SIZE;
		memset(flash + sector_start(sector), 0xFF, end - sector_start(sector));
		if (progress != NULL && progress(0, sector, SECTOR_COUNT, param) == 0)
			return answer(FM_CANCELLED, "Operation cancelled");
	}
	return answer(FM_OK, "Erased");
}

results_t *_fm_program2(const char *path, int checksums, int fill, unsigned char fillbyte, int protectisp,
	int productiontasknum, void *productiontasks, int finishopt, int options, progress_func progress, void *param)
{
	results_t *failure;
	(void)checksums; (void)fill; (void)fillbyte; (void)protectisp;
	(void)productiontasknum; (void)productiontasks; (void)finishopt; (void)options;
	if (port_fd < 0)
		return not_connected();
	if ((failure = walk_hex(path, program_byte, NULL, progress, param)) != NULL)
		return failure;
	return answer(FM_OK, "Programmed");
}

results_t *_fm_verify(const char *path, int ignorechecksumlocs, progress_func progress, void *param)
{
	results_t *failure;
	if (port_fd < 0)
		return not_connected();
	if ((failure = walk_hex(path, verify_byte, &ignorechecksumlocs, progress, param)) != NULL)
		return failure;
	return answer(FM_OK, "Verified");
}
