/*
 * Stand-in for Windows' user32.dll, which this machine lacks: only RegisterHotKey and
 * UnregisterHotKey, as WinHotKey.cs declares them. It keeps the registered hot keys in a table,
 * as Windows does, but no key press is ever delivered to a window.
 * Built into libuser32.so, which Mono loads for DllImport("user32.dll").
 */
#include <stddef.h>

#define MAX_HOT_KEYS 256

struct hot_key
{
	void *window;
	int id;
	int modifiers;
	int key;
	int used;
};

static struct hot_key table[MAX_HOT_KEYS];

int RegisterHotKey(void *window, int id, int modifiers, int key)
{
	struct hot_key *free_slot = NULL;
	for (int i = 0; i < MAX_HOT_KEYS; i++)
	{
		if (!table[i].used)
		{
			if (free_slot == NULL)
				free_slot = &table[i];
		}
		else if (table[i].modifiers == modifiers && table[i].key == key)
		{
			return 0;
		}
	}
	if (free_slot == NULL)
		return 0;
	free_slot->window = window;
	free_slot->id = id;
	free_slot->modifiers = modifiers;
	free_slot->key = key;
	free_slot->used = 1;
	return 1;
}

int UnregisterHotKey(void *window, int id)
{
	for (int i = 0; i < MAX_HOT_KEYS; i++)
	{
		if (table[i].used && table[i].window == window && table[i].id == id)
		{
			table[i].used = 0;
			return 1;
		}
	}
	return 0;
}
