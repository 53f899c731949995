/*
 * Stand-in for the ViCSiM USB CAN/LIN interface and its driver DLL (vicsim_ii_x86.dll /
 * vicsim_wxp_x86.dll), so that the program runs without the device. It is not the device's
 * firmware: it answers every command CUsbCtrl sends in the framing CUsbCtrl expects, keeps
 * what it is given, and plays the bus plainly:
 *
 *  - each frame the device transmits (one-shot or cyclic send entries, simulation rows,
 *    responses) is logged as a Tx record on its channel and an Rx copy on the partner channel
 *    (CAN1<->CAN2, LIN1<->LIN2);
 *  - an Rx frame that matches an enabled response entry is answered TxWait ms later while
 *    responses are on (frames sent as responses are not answered again);
 *  - traffic from other nodes is read from the text file named by the environment variable
 *    VICSIM_BUS_FILE and replayed as Rx frames after logging starts. One frame per line:
 *
 *        <time in ms after logging starts> <CAN1|CAN2|LIN1|LIN2> <ID hex, extended ID ends in x>
 *            <d|r> <DLC> <data bytes hex ...> [!<LIN status index>]
 *
 *    for example "100 CAN1 7DF d 2 02 01" or "250.5 LIN1 21 d 1 55 !5". Blank lines and lines
 *    starting with '#' are skipped.
 *
 * Time runs on CLOCK_MONOTONIC and the bus is played lazily on every Write, so no thread is
 * needed. Log records are 20 bytes, big-endian: header (DLC<<4 | Type<<3 | Dir<<2 | channel
 * bits), status, time in 100 us since logging started, ID (bit 31 = extended), 8 data bytes,
 * LIN checksum, LIN checksum type. A bad parameter is answered with result 1, a wrong state
 * with result 2; Write and Read themselves fail only on a malformed call.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))

#define FRAME_MAX 50
#define LOG_MAX 65536
#define PENDING_MAX 4096
#define BUS_MAX 100000
#define SIM_MAX 100000
#define REPLY_MAX 65536
#define LOG_REC 20
#define LOG_REPLY_MAX 3276
#define EVENTS_PER_CALL 20000
#define SEND_ONCE 1
#define SEND_CONTINUOUS 2
#define SIM_STOP 0		/* simulation states; the status command reports 0, 1 or 2 */
#define SIM_RUN 1
#define SIM_PAUSED 2
#define SIM_STEP 3		/* one row to play, reported as running */

typedef struct {
	int ch;				/* 0 CAN1, 1 CAN2, 2 LIN1, 3 LIN2 */
	int type;			/* CAN: 1 remote; LIN: the frame type */
	int dlc;
	int ext;
	uint32_t id;
	uint8_t data[8];
	int cstype;
	int status;
} frame_t;

typedef struct { int set, en; frame_t rx; uint8_t mask[8]; frame_t tx; int wait; } res_t;
typedef struct { int set; frame_t f; int interval, count, wait; int active; double due; int left; } send_t;
typedef struct { double due; frame_t f; int is_res; } pending_t;
typedef struct { double at; frame_t f; } bus_t;
typedef struct { frame_t f; int dir, brk, en, wait; } simrow_t;

static uint8_t reply[REPLY_MAX];
static int reply_len, reply_pos;
static unsigned last_error;
static int created;

static int dev_mode;
static int can_baud[2], lin_baud[2], filter_mode[4];
static res_t res[FRAME_MAX];
static int res_on;
static send_t snd[FRAME_MAX];
static pending_t pending[PENDING_MAX];
static int npending;

static uint8_t logbuf[LOG_MAX][LOG_REC];
static int log_head, log_count, log_lost, logging;
static double log_start;

static bus_t *bus;
static int nbus, bus_next;

static simrow_t *sim;
static int nsim, sim_state, sim_cur, sim_first, sim_loop_start, sim_loop_end, sim_count;
static unsigned sim_loops;
static double sim_prev;

static double now_ms(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return ts.tv_sec * 1000.0 + ts.tv_nsec / 1e6;
}

static uint32_t be(const uint8_t *p, int n)
{
	uint32_t v = 0;
	while (n--) v = v << 8 | *p++;
	return v;
}

static uint8_t header(const frame_t *f, int dir)
{
	return (uint8_t)((f->dlc & 15) << 4 | (f->type & 1) << 3 | (dir & 1) << 2 | (f->ch & 1) << 1 | (f->ch >> 1 & 1));
}

/* channel and DLC from a frame header byte */
static void from_header(frame_t *f, uint8_t h)
{
	memset(f, 0, sizeof *f);
	f->dlc = h >> 4;
	f->type = h >> 3 & 1;
	f->ch = (h & 1) * 2 + (h >> 1 & 1);
}

static void can_id(frame_t *f, const uint8_t *p)
{
	uint32_t v = be(p, 4);
	f->ext = v >> 31;
	f->id = v & 0x7FFFFFFF;
}

/* LIN checksum: inverted sum with carry; the enhanced type adds the protected ID */
static uint8_t lin_checksum(const frame_t *f)
{
	unsigned sum = 0;
	if (f->cstype == 1) {
		unsigned id = f->id & 0x3F;
		unsigned p0 = (id ^ id >> 1 ^ id >> 2 ^ id >> 4) & 1;
		unsigned p1 = ~(id >> 1 ^ id >> 3 ^ id >> 4 ^ id >> 5) & 1;
		sum = id | p0 << 6 | p1 << 7;
	}
	for (int i = 0; i < f->dlc && i < 8; i++) {
		sum += f->data[i];
		if (sum > 0xFF) sum -= 0xFF;
	}
	return (uint8_t)~sum;
}

static void log_frame(const frame_t *f, int dir, double at)
{
	if (!logging) return;
	if (log_count == LOG_MAX) {
		log_head = (log_head + 1) % LOG_MAX;
		log_count--;
		log_lost = 1;
	}
	uint8_t *r = logbuf[(log_head + log_count++) % LOG_MAX];
	uint32_t t = at > log_start ? (uint32_t)((at - log_start) * 10) : 0;
	uint32_t id = f->ch < 2 ? (f->id | (uint32_t)f->ext << 31) : (f->id & 0xFF);
	memset(r, 0, LOG_REC);
	r[0] = header(f, dir);
	r[1] = (uint8_t)f->status;
	for (int i = 0; i < 4; i++) {
		r[2 + i] = (uint8_t)(t >> (24 - 8 * i));
		r[6 + i] = (uint8_t)(id >> (24 - 8 * i));
	}
	memcpy(r + 10, f->data, 8);
	if (f->ch >= 2) {
		r[18] = lin_checksum(f);
		r[19] = (uint8_t)f->cstype;
	}
}

static void add_pending(const frame_t *f, double due, int is_res)
{
	if (npending < PENDING_MAX) {
		pending[npending].due = due;
		pending[npending].f = *f;
		pending[npending].is_res = is_res;
		npending++;
	}
}

/* a received frame: answered by a matching enabled response entry */
static void receive(const frame_t *f, double at, int from_res)
{
	log_frame(f, 0, at);
	if (!res_on || from_res) return;
	for (int i = 0; i < FRAME_MAX; i++) {
		const res_t *r = &res[i];
		if (!r->set || !r->en || r->rx.ch != f->ch || r->rx.id != f->id) continue;
		if (f->ch < 2) {
			int ok = r->rx.ext == f->ext && r->rx.dlc == f->dlc && r->rx.type == f->type;
			for (int k = 0; ok && k < 8; k++)
				if ((f->data[k] ^ r->rx.data[k]) & r->mask[k]) ok = 0;
			if (!ok) continue;
			add_pending(&r->tx, at + r->wait, 1);
		} else {
			frame_t tx = r->rx;
			add_pending(&tx, at, 1);
		}
		break;
	}
}

/* a frame the device transmits: Tx on its channel, Rx copy on the partner channel */
static void transmit(const frame_t *f, double at, int from_res)
{
	frame_t rx = *f;
	log_frame(f, 1, at);
	rx.ch = f->ch ^ 1;
	receive(&rx, at, from_res);
}

static int sim_looping(void)
{
	return !(sim_loop_start == 0 && sim_loop_end == 0);
}

/* next row after row r, following the loop range */
static void sim_advance(int r)
{
	if (sim_looping() && r == sim_loop_end && (sim_count == 0xFFFF || (int)sim_loops + 1 < sim_count)) {
		sim_loops++;
		sim_cur = sim_loop_start;
	} else {
		sim_cur = r + 1;
	}
	if (sim_cur >= nsim) sim_state = SIM_STOP;
}

/* due time of the next simulation row, or a negative value when nothing is due */
static double sim_due(void)
{
	while (sim_state != SIM_STOP && sim_cur < nsim) {
		simrow_t *row = &sim[sim_cur];
		if (!row->en) {
			sim_advance(sim_cur);
			continue;
		}
		if (row->brk && !sim_first) {
			sim_state = SIM_PAUSED;		/* before a breakpoint row */
			return -1;
		}
		return row->dir ? sim_prev + row->wait : sim_prev;
	}
	if (sim_cur >= nsim) sim_state = SIM_STOP;
	return -1;
}

static void sim_exec(double at)
{
	simrow_t *row = &sim[sim_cur];
	int step = sim_state == SIM_STEP;
	if (row->dir) transmit(&row->f, at, 0);
	sim_prev = at;
	sim_first = 0;
	sim_advance(sim_cur);
	if (step && sim_state != SIM_STOP) sim_state = SIM_PAUSED;
}

/* plays every event due up to now, earliest first */
static void pump(void)
{
	double now = now_ms();
	for (int n = 0; n < EVENTS_PER_CALL; n++) {
		double best = now + 1;
		int kind = -1, idx = -1;
		if (logging && bus_next < nbus && log_start + bus[bus_next].at < best) {
			best = log_start + bus[bus_next].at;
			kind = 0;
		}
		for (int i = 0; i < FRAME_MAX; i++)
			if (snd[i].active && snd[i].due < best) {
				best = snd[i].due;
				kind = 1;
				idx = i;
			}
		for (int i = 0; i < npending; i++)
			if (pending[i].due < best) {
				best = pending[i].due;
				kind = 2;
				idx = i;
			}
		if (sim_state == SIM_RUN || sim_state == SIM_STEP) {
			double due = sim_due();
			if (due >= 0 && due < best) {
				best = due;
				kind = 3;
			}
		}
		if (kind < 0 || best > now) break;
		if (kind == 0) {
			receive(&bus[bus_next].f, best, 0);
			bus_next++;
		} else if (kind == 1) {
			transmit(&snd[idx].f, best, 0);
			if (snd[idx].left != 0xFFFF && --snd[idx].left == 0) snd[idx].active = 0;
			snd[idx].due += snd[idx].interval;
		} else if (kind == 2) {
			pending_t p = pending[idx];
			pending[idx] = pending[--npending];
			transmit(&p.f, best, p.is_res);
		} else {
			sim_exec(best);
		}
	}
}

static void load_bus_file(void)
{
	const char *path = getenv("VICSIM_BUS_FILE");
	static const char *chs[] = { "CAN1", "CAN2", "LIN1", "LIN2" };
	char line[512];
	FILE *fp;
	nbus = bus_next = 0;
	if (!path || !(fp = fopen(path, "r"))) return;
	if (!bus) bus = calloc(BUS_MAX, sizeof *bus);
	while (nbus < BUS_MAX && fgets(line, sizeof line, fp)) {
		char ch[16], id[32], kind[4];
		int dlc, pos = 0, len;
		bus_t *b = &bus[nbus];
		if (line[0] == '#' || sscanf(line, "%lf %15s %31s %3s %d%n", &b->at, ch, id, kind, &dlc, &pos) < 5) continue;
		memset(&b->f, 0, sizeof b->f);
		b->f.ch = -1;
		for (int i = 0; i < 4; i++)
			if (!strcmp(ch, chs[i])) b->f.ch = i;
		if (b->f.ch < 0 || dlc < 0 || dlc > 8) continue;
		len = (int)strlen(id);
		if (len > 1 && id[len - 1] == 'x') {
			b->f.ext = 1;
			id[len - 1] = 0;
		}
		b->f.id = (uint32_t)strtoul(id, NULL, 16);
		b->f.type = kind[0] == 'r';
		b->f.dlc = dlc;
		for (int i = 0; i < dlc && !b->f.type; i++) {
			unsigned v;
			int used;
			if (sscanf(line + pos, "%x%n", &v, &used) != 1) break;
			b->f.data[i] = (uint8_t)v;
			pos += used;
		}
		char *st = strchr(line + pos, '!');
		if (st) b->f.status = atoi(st + 1);
		nbus++;
	}
	fclose(fp);
}

static void set_reply(uint8_t id, uint8_t result, const uint8_t *data, int n)
{
	reply_len = 5 + n;
	reply[0] = 0x11;
	reply[1] = (uint8_t)(reply_len >> 8);
	reply[2] = (uint8_t)reply_len;
	reply[3] = id;
	reply[4] = result;
	if (n) memcpy(reply + 5, data, n);
	reply_pos = 0;
}

/* 0x04: logging check / clear / start / stop */
static uint8_t cmd_log(const uint8_t *c)
{
	switch (c[4]) {
	case 0: {
		int k = log_count < LOG_REPLY_MAX ? log_count : LOG_REPLY_MAX;
		if (k == 0 && !log_lost) return 0;
		reply_len = 6 + LOG_REC * k;
		reply_pos = 0;
		reply[0] = 0x11;
		reply[1] = (uint8_t)(reply_len >> 8);
		reply[2] = (uint8_t)reply_len;
		reply[3] = 0x04;
		reply[4] = 0;
		reply[5] = (uint8_t)log_lost;
		for (int i = 0; i < k; i++) {
			memcpy(reply + 6 + LOG_REC * i, logbuf[log_head], LOG_REC);
			log_head = (log_head + 1) % LOG_MAX;
			log_count--;
		}
		log_lost = 0;
		return 0xFF;
	}
	case 1:
		log_head = log_count = log_lost = 0;
		return 0;
	case 2:
		if (!logging) {
			logging = 1;
			log_start = now_ms();
			load_bus_file();
		}
		return 0;
	case 3:
		logging = 0;
		return 0;
	}
	return 2;
}

static uint8_t cmd_res_frame(const uint8_t *c, int n)
{
	int i = c[4];
	res_t *r;
	if (i >= FRAME_MAX) return 1;
	r = &res[i];
	if (!c[5]) {
		if (n != 42) return 1;
		r->set = 1;
		r->en = 0;
		return 0;
	}
	from_header(&r->rx, c[6]);
	if (r->rx.dlc > 8) return 1;
	if (r->rx.ch < 2) {
		if (n != 42) return 1;
		can_id(&r->rx, c + 7);
		memcpy(r->rx.data, c + 11, 8);
		memcpy(r->mask, c + 19, 8);
		from_header(&r->tx, c[27]);
		can_id(&r->tx, c + 28);
		memcpy(r->tx.data, c + 32, 8);
		r->wait = (int)be(c + 40, 2);
		if (r->tx.dlc > 8) return 1;
	} else {
		if (n != 17) return 1;
		r->rx.id = c[7];
		r->rx.cstype = c[8];
		memcpy(r->rx.data, c + 9, 8);
		r->wait = 0;
	}
	r->set = r->en = 1;
	return 0;
}

static uint8_t cmd_send_frame(const uint8_t *c, int n)
{
	int i = c[4];
	send_t *s;
	const uint8_t *p;
	if (i >= FRAME_MAX) return 1;
	s = &snd[i];
	from_header(&s->f, c[5]);
	if (s->f.dlc > 8) return 1;
	if (s->f.ch < 2) {
		if (n != 24) return 1;
		can_id(&s->f, c + 6);
		memcpy(s->f.data, c + 10, 8);
		p = c + 18;
	} else {
		if (n != 23) return 1;
		s->f.id = c[7];
		s->f.cstype = c[8];
		memcpy(s->f.data, c + 9, 8);
		p = c + 17;
	}
	s->interval = (int)be(p, 2);
	s->count = (int)be(p + 2, 2);
	s->wait = (int)be(p + 4, 2);
	if (s->interval < 1) s->interval = 1;
	s->set = 1;
	return 0;
}

static uint8_t cmd_send_ctrl(const uint8_t *c, int n)
{
	int type = c[4], mode = c[5], k = c[6];
	double now = now_ms();
	if (k == 0 || n != 7 + k || mode > 1 || (type != SEND_ONCE && type != SEND_CONTINUOUS)) return 1;
	for (int j = 0; j < k; j++) {
		if (c[7 + j] >= FRAME_MAX) return 1;
		if (mode && !snd[c[7 + j]].set) return 2;
	}
	for (int j = 0; j < k; j++) {
		send_t *s = &snd[c[7 + j]];
		if (!mode) {
			s->active = 0;
		} else if (type == SEND_ONCE) {
			add_pending(&s->f, now + s->wait, 0);
		} else {
			s->active = 1;
			s->due = now + s->wait;
			s->left = s->count ? s->count : 1;
		}
	}
	return 0;
}

static uint8_t cmd_sim_data(const uint8_t *c, int n, int all)
{
	int count, pos;
	if ((sim_state == SIM_RUN || sim_state == SIM_STEP) && all) return 2;	/* not while playing */
	if (all) {
		if (n < 8) return 1;
		count = (int)be(c + 5, 3);
		pos = 8;
		if (c[4]) nsim = 0;
	} else {
		count = 1;
		pos = 4;
	}
	if (!sim) sim = calloc(SIM_MAX, sizeof *sim);
	for (int k = 0; k < count; k++) {
		const uint8_t *r = c + pos;
		simrow_t row;
		int size, line;
		if (pos >= n) return 1;
		size = (r[0] & 1) ? 25 : 27;
		if (pos + size > n) return 1;
		line = (int)be(r + 2, 3);
		from_header(&row.f, r[0]);
		row.dir = r[0] >> 2 & 1;
		row.brk = r[1] >> 1 & 1;
		row.en = r[1] & 1;
		if (row.f.ch < 2) {
			can_id(&row.f, r + 5);
			memcpy(row.f.data, r + 9, 8);
			row.wait = (int)be(r + 17, 2);
		} else {
			row.f.id = r[5];
			row.f.cstype = r[6];
			memcpy(row.f.data, r + 7, 8);
			row.wait = (int)be(r + 15, 2);
		}
		if (line >= SIM_MAX || (!all && line >= nsim)) return 1;
		sim[line] = row;
		if (line >= nsim) nsim = line + 1;
		pos += size;
	}
	return pos == n ? 0 : 1;
}

static uint8_t cmd_sim_point(const uint8_t *c)
{
	int start = (int)be(c + 4, 3), end = (int)be(c + 7, 3);
	if (!(start == 0 && end == 0) && (start > end || end >= nsim)) return 1;
	sim_loop_start = start;
	sim_loop_end = end;
	sim_count = (int)be(c + 10, 2);
	return 0;
}

static uint8_t cmd_sim_ctrl(const uint8_t *c)
{
	int mode = c[4], index = (int)be(c + 5, 3);
	if (mode > 2) return 1;
	if (mode == 0) {
		sim_state = SIM_STOP;
		return 0;
	}
	if (index != 0xFFFFFF) {
		if (index >= nsim) return 1;
		sim_cur = index;
	}
	if (sim_state == SIM_STOP) sim_loops = 0;
	sim_state = mode == 1 ? SIM_RUN : SIM_STEP;
	sim_first = 1;
	sim_prev = now_ms();
	return 0;
}

static void command(const uint8_t *c, int n)
{
	uint8_t id = n > 3 ? c[3] : 0, res = 0, data[16];
	int len = 0;
	memset(data, 0, sizeof data);
	if (n < 4 || c[0] != 0x10 || (int)be(c + 1, 2) != n) {
		set_reply(id, 1, NULL, 0);
		return;
	}
	pump();
	switch (id) {
	case 0x00:
		data[0] = 0x01;		/* firmware 01.00, company and product code 00 00 */
		len = 4;
		break;
	case 0x01:
		if (n != 5 || c[4] > 2) res = 1; else dev_mode = c[4];
		break;
	case 0x02:
		if (c[4] & 1) {
			if (n != 7 || c[5] > 3) res = 1; else lin_baud[c[4] >> 1 & 1] = c[5];
		} else {
			if (n != 9 || c[5] > 9) res = 1; else can_baud[c[4] >> 1 & 1] = c[5];
		}
		break;
	case 0x03:
		if (n != 6 || c[5] > 2) res = 1; else filter_mode[(c[4] & 1) * 2 + (c[4] >> 1 & 1)] = c[5];
		break;
	case 0x04:
		if (n != 5) res = 1;
		else if ((res = cmd_log(c)) == 0xFF) return;
		break;
	case 0x06:
		res = cmd_res_frame(c, n);
		break;
	case 0x07:
		if (n != 5 || c[4] > 1) res = 1; else res_on = c[4];
		break;
	case 0x09:
		res = cmd_send_frame(c, n);
		break;
	case 0x0a:
		res = cmd_send_ctrl(c, n);
		break;
	case 0x0b:
		for (int i = 0; i < FRAME_MAX; i++)
			if (snd[i].active) data[0] = 0x01;
		len = 1;
		break;
	case 0x0c:
	case 0x0d:
		res = cmd_sim_data(c, n, id == 0x0c);
		break;
	case 0x0e:
		res = n == 12 ? cmd_sim_point(c) : 1;
		break;
	case 0x0f:
		res = n == 8 ? cmd_sim_ctrl(c) : 1;
		break;
	case 0x10:
		data[0] = (uint8_t)(sim_state == SIM_STEP ? SIM_RUN : sim_state);
		data[1] = (uint8_t)(sim_cur >> 16);
		data[2] = (uint8_t)(sim_cur >> 8);
		data[3] = (uint8_t)sim_cur;
		for (int i = 0; i < 4; i++) data[4 + i] = (uint8_t)(sim_loops >> (24 - 8 * i));
		len = 8;
		break;
	case 0x11:
		if (c[4] & 1) res = (n != 8 || c[7] > 0x3F) ? 1 : 0;
		else res = (n != 11 || c[5] > 127) ? 1 : 0;
		break;
	case 0x12:
		res = (n != 14 && n != 8) ? 1 : 0;
		break;
	case 0x13:
		len = 6;		/* both channels error active, no errors counted */
		break;
	case 0xF0:
	case 0xF1:
		break;
	case 0xF2:
		len = 4;
		break;
	case 0xF3:
		len = 6;
		break;
	default:
		res = 1;
	}
	set_reply(id, res, res ? NULL : data, res ? 0 : len);
}

/* the driver starts a new session: the device forgets what it was given */
static int do_init(int hwnd, int base)
{
	(void)hwnd;
	(void)base;
	dev_mode = res_on = npending = nsim = nbus = bus_next = 0;
	log_head = log_count = log_lost = logging = 0;
	sim_state = SIM_STOP;
	memset(res, 0, sizeof res);
	memset(snd, 0, sizeof snd);
	return 1;
}

static int do_create(unsigned short *dev)
{
	if (!dev || *dev != 0) {
		last_error = 2;
		return 0;
	}
	created = 1;
	return 1;
}

static int do_close(unsigned short dev) { (void)dev; created = 0; return 1; }
static int do_terminate(void) { return 1; }
static int do_version(int *ver) { if (ver) *ver = 0x00010000; return 1; }
static unsigned do_last_error(unsigned short dev) { (void)dev; return last_error; }

static intptr_t do_write(unsigned short dev, int n, const uint8_t *buf)
{
	if (!created || dev != 0 || n <= 0 || !buf) {
		last_error = 4;
		return 0;
	}
	command(buf, n);
	return 1;
}

static intptr_t do_read(unsigned short dev, int n, uint8_t *buf)
{
	if (!created || dev != 0 || n <= 0 || !buf || reply_pos + n > reply_len) {
		last_error = 7;
		return 0;
	}
	memcpy(buf, reply + reply_pos, n);
	reply_pos += n;
	return 1;
}

/* both entry-point sets: the program picks one by the OS version */
EXPORT int VicsimIIInitialize(int h, int b) { return do_init(h, b); }
EXPORT int VicsimInitialize(int h, int b) { return do_init(h, b); }
EXPORT int VicsimIICreate(unsigned short *d) { return do_create(d); }
EXPORT int VicsimCreate(unsigned short *d) { return do_create(d); }
EXPORT int VicsimIIClose(unsigned short d) { return do_close(d); }
EXPORT int VicsimClose(unsigned short d) { return do_close(d); }
EXPORT int VicsimIITerminate(void) { return do_terminate(); }
EXPORT int VicsimTerminate(void) { return do_terminate(); }
EXPORT int VicsimIIGetVersion(int *v) { return do_version(v); }
EXPORT int VicsimGetVersion(int *v) { return do_version(v); }
EXPORT unsigned VicsimIIGetLastError(unsigned short d) { return do_last_error(d); }
EXPORT unsigned VicsimGetLastError(unsigned short d) { return do_last_error(d); }
EXPORT intptr_t VicsimIIWrite(unsigned short d, int n, const uint8_t *b) { return do_write(d, n, b); }
EXPORT intptr_t VicsimWrite(unsigned short d, int n, const uint8_t *b) { return do_write(d, n, b); }
EXPORT intptr_t VicsimIIRead(unsigned short d, int n, uint8_t *b) { return do_read(d, n, b); }
EXPORT intptr_t VicsimRead(unsigned short d, int n, uint8_t *b) { return do_read(d, n, b); }
