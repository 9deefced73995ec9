/*
 * Stand-in for the SDK's native library GSPJsonBinder and the game-services server behind it.
 * It answers the JSON requests of GSP in memory for the life of the process: a session, the
 * local player and the players it was asked to follow, leaderboards, coupons, delivered items,
 * notices and logs. Every answer is computed from the requests it got. JSON through cJSON.
 * Calls come from worker threads too: one mutex guards the state.
 */
#include <cjson/cJSON.h>
#include <pthread.h>
#include <pwd.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

#define SUCCESS            0
#define INVALID_ARGUMENT  -1
#define NOT_INITIALIZED  -101
#define NOT_CHECKED_IN   -102
#define NOT_FOUND        -104
#define COUPON_USED      -201
#define SDK_VERSION      "1.0-standin"
#define DAY_MS           86400000LL

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static char **responses;
static int response_count;

static int initialized, checked_in, debug_level = 4, next_item = 1;
static char *app_id, *app_secret, *res_path;
static cJSON *local_player;   /* the checked-in player, with its properties */
static cJSON *known;          /* players the stand-in knows besides the local one, by playerId */
static cJSON *followees;      /* playerIds */
static cJSON *scores;         /* {scoreCode, playerId, value, timestamp} */
static cJSON *used_coupons;   /* codes */
static cJSON *items;          /* delivered items not yet confirmed */

static long long now_ms(void)
{
	struct timeval tv;
	gettimeofday(&tv, NULL);
	return (long long)tv.tv_sec * 1000 + tv.tv_usec / 1000;
}

static void set_text(char **field, const char *value)
{
	free(*field);
	*field = value ? strdup(value) : NULL;
}

static const char *str(cJSON *obj, const char *key)
{
	cJSON *v = cJSON_GetObjectItemCaseSensitive(obj, key);
	return cJSON_IsString(v) ? v->valuestring : NULL;
}

static double num(cJSON *obj, const char *key)
{
	cJSON *v = cJSON_GetObjectItemCaseSensitive(obj, key);
	return cJSON_IsNumber(v) ? v->valuedouble : 0;
}

static cJSON *reply(int code, const char *description)
{
	cJSON *root = cJSON_CreateObject();
	cJSON *result = cJSON_AddObjectToObject(root, "result");
	cJSON_AddNumberToObject(result, "code", code);
	cJSON_AddStringToObject(result, "description", description);
	return root;
}

static const char *user_name(void)
{
	const char *user = getenv("USER");
	struct passwd *pw;
	if (user && *user) return user;
	pw = getpwuid(getuid());
	return pw ? pw->pw_name : "player";
}

/* A copy of a player as the service shows it: the local player with its private properties. */
static cJSON *player_copy(const char *player_id, int with_private)
{
	cJSON *p;
	if (local_player && strcmp(str(local_player, "playerId"), player_id) == 0) {
		p = cJSON_Duplicate(local_player, 1);
		if (!with_private) cJSON_DeleteItemFromObjectCaseSensitive(p, "privateProperty");
		return p;
	}
	p = cJSON_GetObjectItemCaseSensitive(known, player_id);
	return p ? cJSON_Duplicate(p, 1) : NULL;
}

static int is_followed(const char *player_id)
{
	cJSON *f;
	cJSON_ArrayForEach(f, followees) if (strcmp(f->valuestring, player_id) == 0) return 1;
	return 0;
}

/* ---- session and system ---- */

static cJSON *initialize(cJSON *params)
{
	set_text(&app_id, str(params, "appId"));
	set_text(&app_secret, str(params, "appSecret"));
	set_text(&res_path, str(params, "resPath"));
	initialized = app_id != NULL;
	return initialized ? reply(SUCCESS, "initialized") : reply(INVALID_ARGUMENT, "appId is missing");
}

static cJSON *uninitialize(void)
{
	set_text(&app_id, NULL);
	set_text(&app_secret, NULL);
	set_text(&res_path, NULL);
	initialized = checked_in = 0;
	return reply(SUCCESS, "uninitialized");
}

static cJSON *check_in(void)
{
	const char *user = user_name();
	if (!initialized) return reply(NOT_INITIALIZED, "not initialized");
	if (!local_player || strcmp(str(local_player, "playerId"), user) != 0) {
		cJSON_Delete(local_player);
		local_player = cJSON_CreateObject();
		cJSON_AddStringToObject(local_player, "playerId", user);
		cJSON_AddStringToObject(local_player, "name", user);
		cJSON_AddStringToObject(local_player, "appId", "");
		cJSON_AddObjectToObject(local_player, "customProperty");
		cJSON_AddObjectToObject(local_player, "privateProperty");
	}
	cJSON_ReplaceItemInObjectCaseSensitive(local_player, "appId", cJSON_CreateString(app_id));
	checked_in = 1;
	return reply(SUCCESS, "checked in");
}

static cJSON *auth_token(void)
{
	cJSON *root;
	char token[512];
	if (!checked_in) return reply(NOT_CHECKED_IN, "not checked in");
	snprintf(token, sizeof token, "%s.%s.%lx", app_id, str(local_player, "playerId"), (unsigned long)strlen(app_secret ? app_secret : ""));
	root = reply(SUCCESS, "");
	cJSON_AddStringToObject(root, "authToken", token);
	return root;
}

/* "en_US.UTF-8" gives language "en" and country "us"; without a country, "zz" (elsewhere). */
static void locale_part(int country, char *out, size_t size)
{
	const char *lang = getenv("LC_ALL");
	const char *sep;
	size_t n;
	if (!lang || !*lang) lang = getenv("LANG");
	if (!lang || !*lang || strcmp(lang, "C") == 0 || strncmp(lang, "C.", 2) == 0 || strcmp(lang, "POSIX") == 0) lang = "en";
	sep = strchr(lang, '_');
	if (country) {
		if (!sep) { snprintf(out, size, "zz"); return; }
		lang = sep + 1;
	}
	n = strcspn(lang, country ? ".@" : "_.@");
	if (n > size - 1) n = size - 1;
	for (size_t i = 0; i < n; i++) out[i] = (char)(lang[i] >= 'A' && lang[i] <= 'Z' ? lang[i] + 32 : lang[i]);
	out[n] = 0;
}

static cJSON *system_request(const char *what, cJSON *params)
{
	cJSON *root;
	char text[64];
	if (strcmp(what, "setDebugLevel") == 0) {
		debug_level = (int)num(params, "level");
		return reply(SUCCESS, "");
	}
	root = reply(SUCCESS, "");
	if (strcmp(what, "getTime") == 0) cJSON_AddNumberToObject(root, "time", (double)time(NULL));
	else if (strcmp(what, "getAppId") == 0) {
		if (!initialized) { cJSON_Delete(root); return reply(NOT_INITIALIZED, "not initialized"); }
		cJSON_AddStringToObject(root, "appId", app_id);
	}
	else if (strcmp(what, "getCountry") == 0) { locale_part(1, text, sizeof text); cJSON_AddStringToObject(root, "country", text); }
	else if (strcmp(what, "getLanguage") == 0) { locale_part(0, text, sizeof text); cJSON_AddStringToObject(root, "language", text); }
	else if (strcmp(what, "getSDKVersion") == 0) cJSON_AddStringToObject(root, "sdkVersion", SDK_VERSION);
	else if (strcmp(what, "getServerType") == 0) cJSON_AddNumberToObject(root, "serverType", 1);
	else if (strcmp(what, "requestTextWithKeyboard") == 0) {
		const char *text_in = str(params, "defaultText");
		cJSON_AddStringToObject(root, "text", text_in ? text_in : "");
	}
	else { cJSON_Delete(root); return reply(INVALID_ARGUMENT, "unknown request"); }
	return root;
}

/* ---- players ---- */

static cJSON *local_player_request(const char *what, cJSON *params)
{
	cJSON *root;
	if (strcmp(what, "getLocalPlayer") == 0) {
		root = reply(SUCCESS, "");
		cJSON_AddItemToObject(root, "localPlayer", cJSON_Duplicate(local_player, 1));
		return root;
	}
	if (strcmp(what, "setCustomProperty") == 0) {
		const char *key = str(params, "key"), *property = str(params, "property");
		cJSON *map;
		if (!key || !*key) return reply(INVALID_ARGUMENT, "key is missing");
		map = cJSON_GetObjectItemCaseSensitive(local_player, cJSON_IsTrue(cJSON_GetObjectItemCaseSensitive(params, "isPrivate")) ? "privateProperty" : "customProperty");
		cJSON_DeleteItemFromObjectCaseSensitive(map, key);
		cJSON_AddStringToObject(map, key, property ? property : "");
		return reply(SUCCESS, "");
	}
	return reply(INVALID_ARGUMENT, "unknown request");
}

static cJSON *player_request(const char *what, cJSON *params)
{
	cJSON *root, *found = NULL, *p;
	if (strcmp(what, "getPlayer") == 0) {
		const char *id = str(params, "playerId");
		found = id ? player_copy(id, 0) : NULL;
	} else if (strcmp(what, "getPlayerWithName") == 0) {
		const char *name = str(params, "name");
		if (name && strcmp(str(local_player, "name"), name) == 0) found = player_copy(str(local_player, "playerId"), 0);
		cJSON_ArrayForEach(p, known) if (!found && name && strcmp(str(p, "name"), name) == 0) found = cJSON_Duplicate(p, 1);
	} else if (strcmp(what, "getPlayers") == 0) {
		cJSON *players = cJSON_CreateObject(), *id;
		cJSON_ArrayForEach(id, cJSON_GetObjectItemCaseSensitive(params, "playerIds")) {
			cJSON *copy = cJSON_IsString(id) ? player_copy(id->valuestring, 0) : NULL;
			if (copy) cJSON_AddItemToObject(players, id->valuestring, copy);
		}
		if (cJSON_GetArraySize(players) == 0) { cJSON_Delete(players); return reply(NOT_FOUND, "no such players"); }
		root = reply(SUCCESS, "");
		cJSON_AddItemToObject(root, "players", players);
		return root;
	} else return reply(INVALID_ARGUMENT, "unknown request");
	if (!found) return reply(NOT_FOUND, "no such player");
	root = reply(SUCCESS, "");
	cJSON_AddItemToObject(root, "player", found);
	return root;
}

/* ---- social ---- */

static cJSON *players_array(int followed)
{
	cJSON *array = cJSON_CreateArray(), *p;
	cJSON_ArrayForEach(p, known) {
		if (is_followed(p->string) == followed) cJSON_AddItemToArray(array, cJSON_Duplicate(p, 1));
	}
	return array;
}

static cJSON *social_request(const char *what, cJSON *params)
{
	cJSON *root, *f;
	const char *id = str(params, "playerId");
	int i = 0;
	if (strcmp(what, "follow") == 0) {
		if (!id || !*id || strcmp(id, str(local_player, "playerId")) == 0) return reply(INVALID_ARGUMENT, "cannot follow that player");
		if (!cJSON_GetObjectItemCaseSensitive(known, id)) {
			cJSON *p = cJSON_AddObjectToObject(known, id);
			cJSON_AddStringToObject(p, "playerId", id);
			cJSON_AddStringToObject(p, "name", id);
			cJSON_AddObjectToObject(p, "customProperty");
		}
		if (!is_followed(id)) cJSON_AddItemToArray(followees, cJSON_CreateString(id));
		return reply(SUCCESS, "");
	}
	if (strcmp(what, "unfollow") == 0) {
		cJSON_ArrayForEach(f, followees) {
			if (id && strcmp(f->valuestring, id) == 0) { cJSON_DeleteItemFromArray(followees, i); return reply(SUCCESS, ""); }
			i++;
		}
		return reply(NOT_FOUND, "not followed");
	}
	root = reply(SUCCESS, "");
	if (strcmp(what, "getFolloweeCount") == 0) cJSON_AddNumberToObject(root, "count", cJSON_GetArraySize(followees));
	else if (strcmp(what, "getFollowees") == 0) cJSON_AddItemToObject(root, "followees", players_array(1));
	else if (strcmp(what, "getRecommendees") == 0) cJSON_AddItemToObject(root, "recommendees", players_array(0));
	else { cJSON_Delete(root); return reply(INVALID_ARGUMENT, "unknown request"); }
	return root;
}

/* ---- leaderboards ---- */

/* The start of the next day, week (Monday) or month, in milliseconds UTC; 0 for all-time. */
static long long reset_time(int scope)
{
	time_t now = time(NULL);
	struct tm t;
	gmtime_r(&now, &t);
	t.tm_hour = t.tm_min = t.tm_sec = 0;
	if (scope == 0) t.tm_mday += 1;
	else if (scope == 1) t.tm_mday += 7 - (t.tm_wday + 6) % 7;
	else if (scope == 2) { t.tm_mday = 1; t.tm_mon += 1; }
	else return 0;
	return (long long)timegm(&t) * 1000;
}

static int by_value(const void *a, const void *b)
{
	double x = num(*(cJSON *const *)a, "value"), y = num(*(cJSON *const *)b, "value");
	return x < y ? 1 : x > y ? -1 : 0;
}

/* The scores of a code, best first; the caller frees the list. */
static cJSON **ranked(const char *code, int *count)
{
	cJSON **list = malloc(sizeof(cJSON *) * (size_t)(cJSON_GetArraySize(scores) + 1)), *s;
	*count = 0;
	cJSON_ArrayForEach(s, scores) {
		if (code && strcmp(str(s, "scoreCode"), code) == 0) list[(*count)++] = s;
	}
	qsort(list, (size_t)*count, sizeof(cJSON *), by_value);
	return list;
}

static cJSON *score_entry(cJSON *s, int rank)
{
	cJSON *entry = cJSON_CreateObject();
	cJSON_AddNumberToObject(entry, "rank", rank);
	cJSON_AddNumberToObject(entry, "value", num(s, "value"));
	cJSON_AddItemToObject(entry, "player", player_copy(str(s, "playerId"), 0));
	cJSON_AddNumberToObject(entry, "timestamp", num(s, "timestamp"));
	return entry;
}

static cJSON *leaderboard_request(const char *what, cJSON *params)
{
	cJSON *root, *board = cJSON_GetObjectItemCaseSensitive(params, "leaderboard"), **list, *s;
	int size;
	const char *me = str(local_player, "playerId");
	if (strcmp(what, "reportScore") == 0) {
		const char *code = str(params, "scoreCode");
		double value = num(params, "valueOfScore");
		if (!code || !*code) return reply(INVALID_ARGUMENT, "scoreCode is missing");
		cJSON_ArrayForEach(s, scores) {
			if (strcmp(str(s, "scoreCode"), code) == 0 && strcmp(str(s, "playerId"), me) == 0) break;
		}
		if (!s) {
			s = cJSON_CreateObject();
			cJSON_AddStringToObject(s, "scoreCode", code);
			cJSON_AddStringToObject(s, "playerId", me);
			cJSON_AddNumberToObject(s, "value", value);
			cJSON_AddNumberToObject(s, "timestamp", (double)now_ms());
			cJSON_AddItemToArray(scores, s);
		} else if (value > num(s, "value")) {
			cJSON_ReplaceItemInObjectCaseSensitive(s, "value", cJSON_CreateNumber(value));
			cJSON_ReplaceItemInObjectCaseSensitive(s, "timestamp", cJSON_CreateNumber((double)now_ms()));
		}
		return reply(SUCCESS, "");
	}
	if (strcmp(what, "getLeaderboard") == 0) {
		const char *code = str(params, "scoreCode"), *scope = str(params, "playerScope");
		int time_scope = (int)num(params, "timeScope");
		cJSON *lb;
		if (!code || !*code) return reply(INVALID_ARGUMENT, "scoreCode is missing");
		root = reply(SUCCESS, "");
		lb = cJSON_AddObjectToObject(root, "leaderboard");
		cJSON_AddStringToObject(lb, "scoreCode", code);
		cJSON_AddStringToObject(lb, "name", code);
		cJSON_AddNumberToObject(lb, "timeScope", time_scope);
		cJSON_AddStringToObject(lb, "playerScope", scope ? scope : "");
		cJSON_AddNumberToObject(lb, "resetTime", (double)reset_time(time_scope));
		return root;
	}
	list = ranked(str(board, "scoreCode"), &size);
	root = reply(SUCCESS, "");
	if (strcmp(what, "getRankedScores") == 0) {
		int begin = (int)num(params, "begin"), count = (int)num(params, "count");
		cJSON *array = cJSON_AddArrayToObject(root, "scores");
		for (int i = begin < 0 ? 0 : begin; i < size && i < begin + count; i++) cJSON_AddItemToArray(array, score_entry(list[i], i + 1));
	} else if (strcmp(what, "getLocalPlayerScore") == 0) {
		for (int i = 0; i < size; i++) {
			if (strcmp(str(list[i], "playerId"), me) == 0) cJSON_AddItemToObject(root, "localPlayerScore", score_entry(list[i], i + 1));
		}
		cJSON_AddNumberToObject(root, "leaderboardSize", size);
	} else {
		cJSON_Delete(root);
		root = reply(INVALID_ARGUMENT, "unknown request");
	}
	free(list);
	return root;
}

/* ---- coupons and delivered items ---- */

static cJSON *coupon_use(cJSON *params)
{
	const char *code = str(params, "couponCode");
	cJSON *c, *item, *root;
	char id[32], reason[300];
	if (!code || !*code) return reply(INVALID_ARGUMENT, "couponCode is empty");
	cJSON_ArrayForEach(c, used_coupons) if (strcmp(c->valuestring, code) == 0) return reply(COUPON_USED, "coupon already used");
	cJSON_AddItemToArray(used_coupons, cJSON_CreateString(code));
	snprintf(id, sizeof id, "item-%d", next_item++);
	snprintf(reason, sizeof reason, "coupon %s", code);
	item = cJSON_CreateObject();
	cJSON_AddStringToObject(item, "itemId", id);
	cJSON_AddStringToObject(item, "itemCode", code);
	cJSON_AddStringToObject(item, "senderType", "coupon");
	cJSON_AddStringToObject(item, "reason", reason);
	cJSON_AddNumberToObject(item, "quantity", 1);
	cJSON_AddNumberToObject(item, "validityTime", (double)(now_ms() + 30 * DAY_MS));
	cJSON_AddItemToArray(items, item);
	root = reply(SUCCESS, "");
	cJSON_AddItemToObject(root, "item", cJSON_Duplicate(item, 1));
	return root;
}

static cJSON *delivered_item_request(const char *what, cJSON *params)
{
	cJSON *root, *item;
	const char *id = str(cJSON_GetObjectItemCaseSensitive(params, "item"), "itemId");
	int i = 0;
	if (strcmp(what, "getItems") == 0) {
		root = reply(SUCCESS, "");
		cJSON_AddItemToObject(root, "items", cJSON_Duplicate(items, 1));
		return root;
	}
	if (strcmp(what, "request") != 0 && strcmp(what, "confirm") != 0) return reply(INVALID_ARGUMENT, "unknown request");
	cJSON_ArrayForEach(item, items) {
		if (id && strcmp(str(item, "itemId"), id) == 0) {
			if (strcmp(what, "confirm") == 0) cJSON_DeleteItemFromArray(items, i);
			return reply(SUCCESS, "");
		}
		i++;
	}
	return reply(NOT_FOUND, "no such item");
}

/* ---- notices and logs ---- */

static cJSON *notices(void)
{
	cJSON *root = reply(SUCCESS, ""), *array = cJSON_AddArrayToObject(root, "notices");
	if (initialized) {
		char msg[300];
		cJSON *notice = cJSON_CreateObject();
		snprintf(msg, sizeof msg, "Welcome to %s", app_id);
		cJSON_AddStringToObject(notice, "noticeId", "notice-1");
		cJSON_AddStringToObject(notice, "msg", msg);
		cJSON_AddStringToObject(notice, "actionOnClose", "none");
		cJSON_AddItemToArray(array, notice);
	}
	return root;
}

static cJSON *log_report(cJSON *params)
{
	cJSON *body = cJSON_GetObjectItemCaseSensitive(params, "logBody");
	if (!cJSON_IsObject(body) || cJSON_GetArraySize(body) == 0) return reply(INVALID_ARGUMENT, "logBody is empty");
	return reply(SUCCESS, "reported");
}

/* ---- dispatch ---- */

static int starts(const char *uri, const char *prefix, const char **rest)
{
	size_t n = strlen(prefix);
	if (strncmp(uri, prefix, n) != 0) return 0;
	*rest = uri + n;
	return 1;
}

static cJSON *answer(cJSON *request)
{
	const char *uri = str(request, "uri"), *what;
	cJSON *params = cJSON_GetObjectItemCaseSensitive(request, "params");
	if (!uri) return reply(INVALID_ARGUMENT, "uri is missing");
	if (strcmp(uri, "GSP://initialize") == 0) return initialize(params);
	if (strcmp(uri, "GSP://uninitialize") == 0) return uninitialize();
	if (strcmp(uri, "GSP://session.checkIn") == 0) return check_in();
	if (strcmp(uri, "GSP://session.getAuthToken") == 0) return auth_token();
	if (starts(uri, "GSP://system.", &what)) return system_request(what, params);
	if (strcmp(uri, "GSP://infodesk.getNotices") == 0) return notices();
	if (strcmp(uri, "GSP://log.predefined50.report") == 0) return log_report(params);
	if (strncmp(uri, "GSP://", 6) == 0 && !checked_in) return reply(NOT_CHECKED_IN, "not checked in");
	if (starts(uri, "GSP://localPlayer.", &what)) return local_player_request(what, params);
	if (starts(uri, "GSP://player.", &what)) return player_request(what, params);
	if (starts(uri, "GSP://social.", &what)) return social_request(what, params);
	if (starts(uri, "GSP://leaderboard.", &what)) return leaderboard_request(what, params);
	if (strcmp(uri, "GSP://coupon.use") == 0) return coupon_use(params);
	if (starts(uri, "GSP://deliveredItem.", &what)) return delivered_item_request(what, params);
	return reply(INVALID_ARGUMENT, "unknown request");
}

int GSPSynchronousRequest(const char *request)
{
	cJSON *parsed, *root;
	char *text;
	int handle;
	if (!request) return 0;
	parsed = cJSON_Parse(request);
	pthread_mutex_lock(&lock);
	if (!known) {
		known = cJSON_CreateObject();
		followees = cJSON_CreateArray();
		scores = cJSON_CreateArray();
		used_coupons = cJSON_CreateArray();
		items = cJSON_CreateArray();
	}
	root = parsed ? answer(parsed) : reply(INVALID_ARGUMENT, "request is not JSON");
	text = cJSON_PrintUnformatted(root);
	for (handle = 0; handle < response_count && responses[handle]; handle++) ;
	if (handle == response_count) {
		responses = realloc(responses, sizeof(char *) * (size_t)(response_count + 16));
		memset(responses + response_count, 0, sizeof(char *) * 16);
		response_count += 16;
	}
	responses[handle] = text;
	pthread_mutex_unlock(&lock);
	cJSON_Delete(root);
	cJSON_Delete(parsed);
	return handle + 1;
}

int GSPGetResponseLength(int handle)
{
	int length = 0;
	pthread_mutex_lock(&lock);
	if (handle > 0 && handle <= response_count && responses[handle - 1]) length = (int)strlen(responses[handle - 1]);
	pthread_mutex_unlock(&lock);
	return length;
}

/* Copies the reply with its terminator and forgets it. */
int GSPGetResponse(int handle, char *buffer, int bufferSize)
{
	int ok = 0;
	pthread_mutex_lock(&lock);
	if (handle > 0 && handle <= response_count && responses[handle - 1] && buffer
	    && (int)strlen(responses[handle - 1]) < bufferSize) {
		strcpy(buffer, responses[handle - 1]);
		free(responses[handle - 1]);
		responses[handle - 1] = NULL;
		ok = 1;
	}
	pthread_mutex_unlock(&lock);
	return ok;
}
