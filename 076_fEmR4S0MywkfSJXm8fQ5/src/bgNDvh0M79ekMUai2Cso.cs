/*
 * Builds one shared instance whose 108 integer fields each receive a constant computed from
 * integer literals, and does this during static initialization. The static constructor calls
 * InitializeValues. That method creates the instance in oEG0uf8Dnrq, then runs a state machine: a
 * while loop around a switch on num2, where each case writes one field and names the next case.
 * Some cases pick between two successors by testing cachedInstance, through IsInstanceMissing or
 * GetInstance, which is a different field from oEG0uf8Dnrq. When cachedInstance is null at every
 * test, the walk visits each of the 110 cases exactly once, from 92 to 47, so every field is
 * written once before the method returns.
 */
namespace fEmR4S0MywkfSJXm8fQ5 {
    /// <summary>
    /// The values written here come only from literals in InitializeValues. Two runs that take the
    /// same route through the cases therefore produce identical numbers. Only the object stored in
    /// oEG0uf8Dnrq is filled; other instances are left as they are.
    /// </summary>
    internal sealed class bgNDvh0M79ekMUai2Cso {
        /// <summary>
        /// InitializeValues has one writing case for each int field in this list, 108 in all,
        /// counting case 84, whose write sits after the switch. Each case writes through
        /// oEG0uf8Dnrq, so these fields change only on the instance held there.
        /// </summary>
        internal int geX0McPNHMM;
        internal int G650M8TKKtO;
        internal int NOX0MvfDrUe;
        internal int bga0Mz0W7FT;
        internal int Brb0uxMibtQ;
        internal int cFB0utTM54m;
        internal int Bky0uA5pY5t;
        internal int K1l0uPCpE3a;
        internal int oA10uWKJnZ2;
        internal int quW0uQOTy7Z;
        internal int njG0uwZ3WZA;
        internal int d9h0uRmesSU;
        internal int VWB0u06cIEY;
        internal int Jay0uo4s6eH;
        internal int iq00udWDO3G;
        internal int ttd0usBrti0;
        internal int Jik0uCnJAKo;
        internal int t6I0uJLuBTu;
        internal int tpC0u5sU7sk;
        internal int bsM0uq6Y5MH;
        internal int dxs0uBPt3qg;
        internal int rXA0uDm3RY8;
        internal int YEU0u62huFB;
        internal int uxA0ua5CqZ7;
        internal int nEr0uhU4K0c;
        internal int jIJ0uXjA6IO;
        internal int wFO0uFb9CQC;
        internal int OJ20ujYBTeE;
        internal int Man0uZgH71p;
        internal int WAm0uby7vH8;
        internal int FfC0uThGjmD;
        internal int AC80uH0rfw3;
        internal int kO50um9WSWS;
        internal int HtZ0uN71TZL;
        internal int ueu0uE7IR0K;
        internal int cWp0uIu7pd2;
        /// <summary>
        /// Holds the object created in case 92. Every other case casts this back to the class and
        /// writes one field. Those casts rely on case 92 running first, which num2's starting value
        /// ensures. A second call to InitializeValues stores a new object here, and the values
        /// written earlier stay only on the old one.
        /// </summary>
        internal static object oEG0uf8Dnrq;
        internal int T6X0uKWmOjf;
        internal int ncx0ul0MqJw;
        internal int iA60urwa53x;
        internal int b3f0uiwWMXO;
        internal int Wen0uGMRagb;
        internal int Lpv0ugTmT2j;
        internal int i5E0uMJQfVn;
        internal int DUX0uujSDWJ;
        internal int Y970uYXR3IX;
        internal int zg90u2QRWwc;
        internal int zmd0uOiVTAI;
        internal int FO00u9PT0F0;
        internal int YwF0u10bSaM;
        internal int ADC0ueHbE5O;
        internal int fjJ0uVJrBf1;
        internal int yuC0upJ74qg;
        internal int Sr70u3gRLqA;
        internal int Rkd0uLOhEMu;
        internal int nT60uUZpJ5L;
        internal int hKF0uSkXtgK;
        internal int mMD0uniLHMV;
        internal int u2M0ukaQtsP;
        internal int YcP0u7o5LJX;
        internal int l9S0uyjRf73;
        internal int AM20u4TGnlK;
        internal int lRS0ucf5v3U;
        internal int FYl0u83tA14;
        internal int uwj0uvybZNs;
        internal int sNR0uzt8VPP;
        internal int KT00Yxi80TW;
        internal int svx0YtcJBmN;
        internal int YtP0YAIiBU9;
        internal int zPZ0YPZj0sa;
        internal int Ptc0YWCQf0R;
        internal int AA10YQYMxGK;
        internal int xKf0YwTJuBk;
        internal int Q0Q0YRrAy28;
        internal int vHb0Y0dni9k;
        internal int nbq0YojYE5U;
        internal int T710YdHeqUT;
        internal int cpv0YsfFEwj;
        internal int Qsh0YCH54le;
        internal int DXB0YJybWxa;
        internal int kdH0Y5StWN2;
        internal int Wco0YqdYn0x;
        internal int ckj0YB6LQu8;
        internal int Xnl0YDO5j96;
        internal int IxU0Y66LtYQ;
        internal int btk0YaKYJ9q;
        internal int Hs80YhbYRGA;
        internal int XK10YXSY8fZ;
        internal int IuA0YF3mgtK;
        internal int MpX0YjKmjTi;
        internal int z0Z0YZKoJ27;
        internal int QXd0YbeMDdo;
        internal int Ryp0YTG8jtQ;
        internal int YJN0YH8fQkJ;
        internal int ngB0YmoYS5d;
        internal int PY60YNyEHj0;
        internal int WFx0YE5WeJa;
        internal int eaw0YId7M9e;
        internal int cAv0YfoGgB8;
        internal int TaS0YKDy8CQ;
        internal int gMV0Ylw0Y8p;
        internal int VAU0YrWu4xS;
        internal int My30YiNLIci;
        internal int VII0YGy25vi;
        internal int SBy0YgWxmO1;
        internal int fL30YMdOqQl;
        internal int Klf0YuN0RDv;
        internal int L4y0YYMrgfY;
        internal int AKD0Y2Gtxhj;
        /// <summary>
        /// Only IsInstanceMissing and GetInstance read this field. None of the assignments in
        /// InitializeValues target it, so it is separate from the instance being filled, yet it
        /// steers which case runs next.
        /// </summary>
        internal static object cachedInstance;
        /// <summary>
        /// Every construction makes this call, including the one in case 92; the body sets no
        /// fields.
        /// </summary>
        public bgNDvh0M79ekMUai2Cso() => pr1M1n0gwjEbK0nEX6I0.PBbTxx0gQT8I563KAutV.Pbm0gF3Jk2B();
        /// <summary>
        /// The runtime runs this once, before the type is first used. It makes the same call as the
        /// instance constructor and then fills the shared instance, so the call happens before any
        /// field is written.
        /// </summary>
        static bgNDvh0M79ekMUai2Cso() {
            pr1M1n0gwjEbK0nEX6I0.PBbTxx0gQT8I563KAutV.Pbm0gF3Jk2B();
            InitializeValues();
        }
        /// <summary>
        /// num2 holds the number of the next case to run. The only return is in case 47. Each right
        /// side is made entirely of int literals, so C# folds it to one constant at compile time.
        /// unchecked lets folded steps that pass int range wrap in two's complement; without it, an
        /// overflowing constant expression would fail to compile.
        /// </summary>
        internal static void InitializeValues() {
            // Starting at 92 makes the creation of the instance the first step. Any other start
            // would cast a null oEG0uf8Dnrq and fail on the field write.
            int num2 = 92;
            while (true) {
                // The case labels are not in numeric order and do not give the order of execution.
                // Only the num2 value set by the previous case does. The route on which
                // cachedInstance stays null ends at 47 after visiting each case once.
                switch (num2) {
                    // Precedence makes this (501443913 << 3) ^ -1154882146, because << binds
                    // tighter than ^. A shift drops the bits moved past bit 31 and never counts as
                    // overflow, so it needs no unchecked. The same shifted term is reused in cases
                    // 86 and 24.
                    case 79: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).nbq0YojYE5U = 501443913 << 3 ^ -1154882146;
                        num2 = 85;
                        continue;
                    }
                    // GetInstance() != null is the same test as !IsInstanceMissing(), since both
                    // read cachedInstance. When it is null, the walk keeps 77.
                    case 64: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).wFO0uFb9CQC = ~(1216943221 ^ 718086600) ^ -1648637374;
                        num2 = 77;
                        if (GetInstance() != null)
                            num2 = 37;
                        continue;
                    }
                    // When cachedInstance is null, the if replaces 20 with 36. The expression
                    // matches case 53, so L4y0YYMrgfY and My30YiNLIci end with equal values.
                    case 41: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).L4y0YYMrgfY = (-1487798938 ^ 1221610768) << 5 ^ -264892736;
                        num2 = 20;
                        if (GetInstance() == null)
                            num2 = 36;
                        continue;
                    }
                    // On the route where cachedInstance stays null, case 22 leads here as the
                    // 110th case visited, after every field has been written.
                    case 47:
                        return;
                    case 74: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).T6X0uKWmOjf = 2086226663 ^ 237932436 ^ 852961313;
                        num2 = 52;
                        continue;
                    }
                    // Worked: -383537808 >> 2 is an arithmetic shift, which keeps the sign and
                    // gives -95884452. Subtracting 739539086 gives -835423538, and XOR with that
                    // same number gives 0, so cFB0utTM54m is 0.
                    case 16: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).cFB0utTM54m = unchecked((-383537808 >> 2) - 739539086) ^ -835423538;
                        num2 = 105;
                        continue;
                    }
                    // When cachedInstance is null, the walk goes on to 102. When cachedInstance is
                    // set, the if jumps straight to 47 and the method returns, leaving later
                    // fields unwritten. Case 61 reuses the same parenthesized term with a
                    // different XOR literal.
                    case 107: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Brb0uxMibtQ = unchecked((-2046231592 ^ -552959404) - 1099745780) ^ 440084567;
                        num2 = 102;
                        if (!IsInstanceMissing())
                            num2 = 47;
                        continue;
                    }
                    case 65: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).IuA0YF3mgtK = unchecked(-(-776396517)) ^ 1762004300 ^ 1195430825;
                        num2 = 109;
                        continue;
                    }
                    case 43: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).T710YdHeqUT = unchecked((-781615846 >> 1) - -1639766374) ^ 1248958451;
                        num2 = 58;
                        continue;
                    }
                    // -1070694675 >> 5 keeps the sign because >> on a negative int is arithmetic.
                    // Case 72 reuses this shifted term. When cachedInstance is null, the walk goes
                    // to 9 rather than 6.
                    case 18: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).zg90u2QRWwc = -1070694675 >> 5 ^ -33459209;
                        num2 = 6;
                        if (GetInstance() == null)
                            num2 = 9;
                        continue;
                    }
                    // When IsInstanceMissing() is true, the walk goes to 76 instead of 63. On that
                    // route, 63 has already been reached from 24, so this choice keeps each case
                    // to one visit.
                    case 32: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).mMD0uniLHMV = 1429799265 ^ 1551277606 ^ -1863976906 ^ -1716885647;
                        num2 = 63;
                        if (IsInstanceMissing())
                            num2 = 76;
                        continue;
                    }
                    // -(273651405) and -273651405 are the same number, and x ^ x is 0, so
                    // DXB0YJybWxa is 0. Case 22 sets YJN0YH8fQkJ the same way.
                    case 81: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).DXB0YJybWxa = unchecked(-(273651405)) ^ -273651405;
                        num2 = 80;
                        continue;
                    }
                    case 99: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Klf0YuN0RDv = unchecked(-547196155 - 2072812411) ^ 1777645150;
                        num2 = 30;
                        continue;
                    }
                    // When cachedInstance is null, the if sends the walk to 11. Otherwise it goes
                    // to 3.
                    case 71: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).YwF0u10bSaM = unchecked(-(493600999)) >> 5 ^ -15425032;
                        num2 = 3;
                        if (IsInstanceMissing())
                            num2 = 11;
                        continue;
                    }
                    case 86: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).quW0uQOTy7Z = 501443913 << 3 ^ -283415992;
                        num2 = 24;
                        continue;
                    }
                    case 61: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).FfC0uThGjmD = unchecked((-2046231592 ^ -552959404) - 1099745780) ^ 1639179232;
                        num2 = 42;
                        continue;
                    }
                    case 44: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).uwj0uvybZNs = -1565304572 << 3 ^ 1995884469;
                        num2 = 107;
                        continue;
                    }
                    case 12: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).ckj0YB6LQu8 = unchecked(-(1892294791) - -321944248) ^ -1534591186;
                        num2 = 40;
                        continue;
                    }
                    case 80: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Wen0uGMRagb = -1853329816 ^ 979547533 ^ -1410671643;
                        num2 = 8;
                        continue;
                    }
                    case 96: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).njG0uwZ3WZA = 105032377 ^ 1508716435 ^ 1605338410;
                        num2 = 31;
                        if (!IsInstanceMissing())
                            num2 = 9;
                        continue;
                    }
                    // Cases 75 and 21 use this same expression, so HtZ0uN71TZL, VWB0u06cIEY and
                    // AC80uH0rfw3 all hold one value.
                    case 62: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).HtZ0uN71TZL = unchecked(1985828924 + -375520937) ^ 1610307987;
                        num2 = 67;
                        continue;
                    }
                    // This is the same expression as case 86, so Jay0uo4s6eH ends equal to
                    // quW0uQOTy7Z.
                    case 24: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Jay0uo4s6eH = 501443913 << 3 ^ -283415992;
                        num2 = 63;
                        continue;
                    }
                    case 95: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).cWp0uIu7pd2 = ~(1216943221 ^ 718086600) ^ -713143074;
                        num2 = 96;
                        if (!IsInstanceMissing())
                            num2 = 82;
                        continue;
                    }
                    case 28: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).AM20u4TGnlK = ~-1764970549 << 2 ^ -810476473;
                        num2 = 32;
                        if (!IsInstanceMissing())
                            num2 = 13;
                        continue;
                    }
                    case 70: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Ryp0YTG8jtQ = (-929044583 ^ -1368037269) << 5 ^ -581829056;
                        num2 = 87;
                        if (!IsInstanceMissing())
                            num2 = 58;
                        continue;
                    }
                    case 89: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).hKF0uSkXtgK = ~-1562714292 ^ 1084334546;
                        num2 = 18;
                        if (!IsInstanceMissing())
                            num2 = 17;
                        continue;
                    }
                    case 48: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).kO50um9WSWS = unchecked(-(1968593540) - 1527309608) ^ 145710117;
                        num2 = 27;
                        continue;
                    }
                    // In two's complement, ~x equals -x - 1, so ~184913504 is -184913505. XOR with
                    // that same value gives 0 for AA10YQYMxGK. When cachedInstance is null, the
                    // walk keeps 4.
                    case 5: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).AA10YQYMxGK = ~184913504 ^ -184913505;
                        num2 = 4;
                        if (!IsInstanceMissing())
                            num2 = 3;
                        continue;
                    }
                    case 50: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).t6I0uJLuBTu = -1820713267 << 5 ^ 190858874 ^ 36230384;
                        num2 = 88;
                        continue;
                    }
                    case 85: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).dxs0uBPt3qg = unchecked((529025177 >> 1) + -1810735106) ^ -1546222518;
                        num2 = 94;
                        continue;
                    }
                    // Worked: -189686450 + -209079170 is -398765620, and adding 2080858278 gives
                    // 1682092658. XOR with 1682092658 yields 0 for u2M0ukaQtsP. Case 36 uses the
                    // identical expression, so sNR0uzt8VPP is 0 too.
                    case 68: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).u2M0ukaQtsP = unchecked(-189686450 + -209079170 + 2080858278) ^ 1682092658;
                        num2 = 5;
                        continue;
                    }
                    case 31: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).K1l0uPCpE3a = unchecked(-(1048090893 ^ 1072112893)) ^ -595851114;
                        num2 = 3;
                        continue;
                    }
                    case 27: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).QXd0YbeMDdo = 407506191 >> 5 ^ 1061079817;
                        num2 = 47;
                        if (IsInstanceMissing())
                            num2 = 68;
                        continue;
                    }
                    case 53: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).My30YiNLIci = (-1487798938 ^ 1221610768) << 5 ^ -264892736;
                        num2 = 50;
                        continue;
                    }
                    case 51: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Xnl0YDO5j96 = unchecked(~-1542150685 - -1531915622) ^ -705513723;
                        num2 = 106;
                        if (!IsInstanceMissing())
                            num2 = 23;
                        continue;
                    }
                    case 67: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).ngB0YmoYS5d = 703665277 >> 1 ^ 1787707597 ^ 2121714419;
                        num2 = 39;
                        continue;
                    }
                    case 42: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).zmd0uOiVTAI = unchecked(-(1462113369)) ^ -823144917;
                        num2 = 97;
                        continue;
                    }
                    case 77: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).iq00udWDO3G = unchecked(-(-1578376548)) ^ 1278779847;
                        num2 = 48;
                        continue;
                    }
                    // This is the same expression as case 65, so kdH0Y5StWN2 equals IuA0YF3mgtK.
                    // Setting num2 to 0 sends the walk into the shared 0/default case.
                    case 3: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).kdH0Y5StWN2 = unchecked(-(-776396517)) ^ 1762004300 ^ 1195430825;
                        num2 = 0;
                        continue;
                    }
                    case 22: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).YJN0YH8fQkJ = unchecked(-(273651405)) ^ -273651405;
                        num2 = 47;
                        continue;
                    }
                    case 25: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).geX0McPNHMM = unchecked(-(985297377)) ^ -901750944;
                        num2 = 66;
                        if (!IsInstanceMissing())
                            num2 = 10;
                        continue;
                    }
                    // When cachedInstance is null, the walk keeps 108. When it is set, the walk
                    // goes to 1 instead.
                    case 105: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).rXA0uDm3RY8 = ~1888695038 >> 5 ^ -1633302070;
                        num2 = 108;
                        if (!IsInstanceMissing())
                            num2 = 1;
                        continue;
                    }
                    case 88: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).ADC0ueHbE5O = ~~1402402690 ^ 1991815798;
                        num2 = 37;
                        continue;
                    }
                    case 17: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).ueu0uE7IR0K = unchecked((1499821664 ^ -41598931) + 917069091) ^ -611740816;
                        num2 = 64;
                        continue;
                    }
                    case 56: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).bsM0uq6Y5MH = 1688765070 ^ 116863861 ^ 1650438651;
                        num2 = 70;
                        continue;
                    }
                    case 78: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).bga0Mz0W7FT = unchecked((695062413 ^ -1989936295) - 1134618552) ^ 992766741;
                        num2 = 98;
                        continue;
                    }
                    // -(-1521533994) is 1521533994, so XOR with that same literal makes
                    // gMV0Ylw0Y8p 0.
                    case 101: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).gMV0Ylw0Y8p = unchecked(-(-1521533994)) ^ 1521533994;
                        num2 = 44;
                        continue;
                    }
                    case 82: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).d9h0uRmesSU = -1990618626 << 1 ^ 1688443186;
                        num2 = 22;
                        if (!IsInstanceMissing())
                            num2 = 16;
                        continue;
                    }
                    case 100: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).YcP0u7o5LJX = unchecked(-189686450 + -209079170 + 2080858278) ^ 299093124;
                        num2 = 23;
                        continue;
                    }
                    case 97: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).oA10uWKJnZ2 = -1699498904 ^ -1618777769 ^ 1836225524;
                        num2 = 65;
                        continue;
                    }
                    case 83: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).KT00Yxi80TW = unchecked(-(1892294791) - -321944248) ^ -978729439;
                        num2 = 60;
                        continue;
                    }
                    // Worked: 1748997292 - -1531820071 is 3280817363, which is past int.MaxValue.
                    // unchecked wraps it to -1014149933 before the << 3 and the XOR.
                    case 39: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Qsh0YCH54le = unchecked(1748997292 - -1531820071) << 3 ^ 1014698956;
                        num2 = 19;
                        continue;
                    }
                    case 93: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).WFx0YE5WeJa = 916957024 << 6 ^ -713595648;
                        num2 = 69;
                        if (GetInstance() != null)
                            num2 = 51;
                        continue;
                    }
                    case 45: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Sr70u3gRLqA = unchecked(-1312137086 - 695788624 + 551662786) ^ -1456262924;
                        num2 = 6;
                        continue;
                    }
                    case 38: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).TaS0YKDy8CQ = ~(1760887199 << 1) ^ 1932994672;
                        num2 = 79;
                        continue;
                    }
                    case 23: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).svx0YtcJBmN = ~(1760887199 << 1) ^ 773192897;
                        num2 = 13;
                        continue;
                    }
                    case 57: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Ptc0YWCQf0R = (1118669982 ^ -1863732576) << 5 ^ 1216858048;
                        num2 = 61;
                        continue;
                    }
                    case 73: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).uxA0ua5CqZ7 = unchecked(-(889281602)) ^ -1791938148;
                        num2 = 103;
                        continue;
                    }
                    case 9: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).YtP0YAIiBU9 = (1100155554 ^ -1558480110) << 6 ^ -1575195648;
                        num2 = 104;
                        continue;
                    }
                    // GetInstance() == null is IsInstanceMissing() written the other way. When
                    // cachedInstance is null, the walk goes to 95; otherwise it goes to 76.
                    case 13: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).MpX0YjKmjTi = unchecked((-93712180 >> 4) + 249375009) ^ 719518910;
                        num2 = 76;
                        if (GetInstance() == null)
                            num2 = 95;
                        continue;
                    }
                    case 15: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Hs80YhbYRGA = -1565304572 << 3 ^ 362465312;
                        num2 = 33;
                        if (!IsInstanceMissing())
                            num2 = 28;
                        continue;
                    }
                    case 106: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Q0Q0YRrAy28 = (1118669982 ^ -1863732576) << 5 ^ 1216858048;
                        num2 = 81;
                        continue;
                    }
                    case 30: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).VAU0YrWu4xS = -1572441831 >> 4 ^ -2007104140;
                        num2 = 49;
                        continue;
                    }
                    case 75: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).VWB0u06cIEY = unchecked(1985828924 + -375520937) ^ 1610307987;
                        num2 = 74;
                        if (GetInstance() != null)
                            num2 = 15;
                        continue;
                    }
                    // The new object's constructor finishes its own call before the object is
                    // stored, and every later case reads the object back from oEG0uf8Dnrq.
                    case 92: {
                        oEG0uf8Dnrq = new bgNDvh0M79ekMUai2Cso();
                        // Case 91 is the first field write, so the instance exists before any
                        // field is touched.
                        num2 = 91;
                        continue;
                    }
                    case 63: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).i5E0uMJQfVn = unchecked(-85839957 - 333253988) ^ -760119743;
                        num2 = 72;
                        continue;
                    }
                    // When cachedInstance is null, the if moves the walk to 25. When it is set,
                    // the walk goes to 3.
                    case 49: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).NOX0MvfDrUe = unchecked(-(889281602)) ^ -914612803;
                        num2 = 3;
                        if (IsInstanceMissing())
                            num2 = 25;
                        continue;
                    }
                    case 54: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).G650M8TKKtO = -1572441831 >> 4 ^ -98277615;
                        num2 = 78;
                        continue;
                    }
                    case 59: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).FYl0u83tA14 = unchecked(-(1462113369)) ^ -1655896015;
                        num2 = 82;
                        continue;
                    }
                    case 36: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).sNR0uzt8VPP = unchecked(-189686450 + -209079170 + 2080858278) ^ 1682092658;
                        num2 = 71;
                        continue;
                    }
                    case 87: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).PY60YNyEHj0 = unchecked((-647137746 >> 3) + -457402725) ^ -538294944;
                        num2 = 55;
                        continue;
                    }
                    case 4: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).l9S0uyjRf73 = ~(2003327051 ^ 1532262840) ^ -742138356;
                        num2 = 46;
                        continue;
                    }
                    case 33: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).FO00u9PT0F0 = 449339906 ^ -193845044 ^ 1598929331 ^ -1309150339;
                        num2 = 4;
                        if (IsInstanceMissing())
                            num2 = 17;
                        continue;
                    }
                    case 34: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).zPZ0YPZj0sa = unchecked(~-1542150685 - -1531915622) ^ -1674748035;
                        num2 = 53;
                        continue;
                    }
                    // On the null route, the test fails and 56 stays. When cachedInstance is set,
                    // the walk jumps to 12.
                    case 29: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).YEU0u62huFB = unchecked(-1740892020 - -1516646415) ^ -224245605;
                        num2 = 56;
                        if (GetInstance() != null)
                            num2 = 12;
                        continue;
                    }
                    case 21: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).AC80uH0rfw3 = unchecked(1985828924 + -375520937) ^ 1610307987;
                        num2 = 29;
                        continue;
                    }
                    case 69: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).tpC0u5sU7sk = unchecked((1223029208 >> 2) + -832462253) ^ -13039059;
                        num2 = 83;
                        continue;
                    }
                    // Worked: -519275143 - 927506879 - 780435557 is -2227217579, which is below
                    // int.MinValue. unchecked wraps it to 2067749717 before the XOR.
                    case 90: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).IxU0Y66LtYQ = unchecked(-519275143 - 927506879 - 780435557) ^ 1944093444;
                        num2 = 45;
                        continue;
                    }
                    // When cachedInstance is null, the walk goes to 1, whose own test then sends
                    // it to 59. Case 0 is therefore not reached a second time here.
                    case 20: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Man0uZgH71p = unchecked((695062413 ^ -1989936295) - 1134618552) ^ 1463975783;
                        num2 = 0;
                        if (IsInstanceMissing())
                            num2 = 1;
                        continue;
                    }
                    case 35: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).AKD0Y2Gtxhj = unchecked(-(1462113369)) ^ -1462113369;
                        num2 = 99;
                        continue;
                    }
                    case 103: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).jIJ0uXjA6IO = -1190587368 >> 4 ^ -74411711;
                        num2 = 2;
                        continue;
                    }
                    case 72: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).vHb0Y0dni9k = -1070694675 >> 5 ^ -197781546;
                        num2 = 62;
                        if (!IsInstanceMissing())
                            num2 = 11;
                        continue;
                    }
                    case 7: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).btk0YaKYJ9q = unchecked(521460889 - 1443429162) << 3 ^ 1214188408;
                        num2 = 35;
                        if (!IsInstanceMissing())
                            num2 = 33;
                        continue;
                    }
                    case 60: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).nT60uUZpJ5L = unchecked(1985828924 + -375520937) ^ 1325067983;
                        num2 = 14;
                        continue;
                    }
                    case 66: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).xKf0YwTJuBk = ~1888695038 >> 5 ^ -1011910802;
                        num2 = 75;
                        continue;
                    }
                    // This is the same expression as cases 7 and 98, so lRS0ucf5v3U, btk0YaKYJ9q
                    // and z0Z0YZKoJ27 are equal. 521460889 - 1443429162 is -921968273, which is
                    // within range; the << 3 then drops the high bits.
                    case 76: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).lRS0ucf5v3U = unchecked(521460889 - 1443429162) << 3 ^ 1214188408;
                        num2 = 51;
                        continue;
                    }
                    case 2: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).ttd0usBrti0 = 916957024 << 6 ^ -1444292608;
                        num2 = 90;
                        continue;
                    }
                    case 102: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).b3f0uiwWMXO = -1699498904 ^ -1618777769 ^ 957974494;
                        num2 = 26;
                        if (GetInstance() != null)
                            num2 = 17;
                        continue;
                    }
                    case 10: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).SBy0YgWxmO1 = unchecked(-(527125199 >> 1)) ^ -817746714;
                        num2 = 101;
                        continue;
                    }
                    // When cachedInstance is null, the walk keeps 86. When it is set, the walk
                    // jumps to 58.
                    case 52: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).XK10YXSY8fZ = unchecked(-(1892294791) - -321944248) ^ -873907089;
                        num2 = 86;
                        if (!IsInstanceMissing())
                            num2 = 58;
                        continue;
                    }
                    case 58: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Wco0YqdYn0x = unchecked(-1678562991 + 401305169) ^ -212538565;
                        num2 = 21;
                        continue;
                    }
                    case 1: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Y970uYXR3IX = unchecked((-93712180 >> 4) + 249375009) ^ 243517997;
                        num2 = 51;
                        if (IsInstanceMissing())
                            num2 = 59;
                        continue;
                    }
                    // When cachedInstance is null, the if leaves 34 in place. When it is set, the
                    // walk goes to 8 instead.
                    case 91: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).fjJ0uVJrBf1 = -1565304572 << 3 ^ 1863902774;
                        num2 = 34;
                        if (!IsInstanceMissing())
                            num2 = 8;
                        continue;
                    }
                    case 8: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).DUX0uujSDWJ = ~~-1761159680 ^ -598449787;
                        num2 = 43;
                        continue;
                    }
                    case 14: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).eaw0YId7M9e = unchecked((-781615846 >> 1) - -1639766374) ^ 89520551;
                        num2 = 1;
                        if (GetInstance() == null)
                            num2 = 20;
                        continue;
                    }
                    case 104: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).fL30YMdOqQl = -1699498904 ^ -1618777769 ^ 87088447;
                        num2 = 37;
                        if (GetInstance() == null)
                            num2 = 57;
                        continue;
                    }
                    case 98: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).z0Z0YZKoJ27 = unchecked(521460889 - 1443429162) << 3 ^ 1214188408;
                        num2 = 28;
                        continue;
                    }
                    // Case 3 reaches this through num2 = 0. Any num2 value without a matching
                    // label would also land here and then continue at 15.
                    case 0:
                    default: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Lpv0ugTmT2j = ~-518614874 >> 1 ^ 563302545;
                        num2 = 15;
                        continue;
                    }
                    // ~(752338153) is -752338154, so the XOR makes cAv0YfoGgB8 0. When
                    // cachedInstance is null, the if moves the walk to 54.
                    case 108: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).cAv0YfoGgB8 = ~unchecked(-(-752338153)) ^ -752338154;
                        num2 = 9;
                        if (IsInstanceMissing())
                            num2 = 54;
                        continue;
                    }
                    case 11: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).yuC0upJ74qg = 2086226663 ^ 237932436 ^ 1920451955;
                        num2 = 12;
                        continue;
                    }
                    // Worked: -151677609 + -1671984603 is -1823662212. Adding -1401403634 gives
                    // -3225065846, which wraps under unchecked to 1069901450 before the XOR.
                    case 46: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).ncx0ul0MqJw = unchecked(-151677609 + -1671984603 + -1401403634) ^ 23686083;
                        num2 = 89;
                        continue;
                    }
                    case 55: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).OJ20ujYBTeE = 2086226663 ^ 237932436 ^ 1920451955;
                        num2 = 10;
                        continue;
                    }
                    case 94: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).iA60urwa53x = unchecked((529025177 >> 1) + -1810735106) ^ -1546222518;
                        num2 = 16;
                        continue;
                    }
                    case 40: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).nEr0uhU4K0c = ~1888695038 >> 5 ^ -1920671567;
                        num2 = 73;
                        continue;
                    }
                    // Worked: 1091063552 + 1453015144 is 2544078696, which is above int.MaxValue
                    // and wraps to -1750888600. The << 6 then shifts that wrapped value.
                    case 37: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).WAm0uby7vH8 = unchecked(1091063552 + 1453015144) << 6 ^ -819555949;
                        num2 = 84;
                        continue;
                    }
                    case 6: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).cpv0YsfFEwj = unchecked(-(1462113369)) ^ -1462113369;
                        num2 = 100;
                        continue;
                    }
                    // Worked: 190450444 >> 2 is 47612611. Subtracting 47495420 gives 117191, and
                    // 117191 ^ 117191 is 0, so Bky0uA5pY5t is 0.
                    case 109: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Bky0uA5pY5t = unchecked((190450444 >> 2) - 47495420) ^ 117191;
                        num2 = 93;
                        if (GetInstance() != null)
                            num2 = 32;
                        continue;
                    }
                    case 26: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Jik0uCnJAKo = -1565304572 << 3 ^ 2112158728;
                        num2 = 41;
                        continue;
                    }
                    case 19: {
                        ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).VII0YGy25vi = ~(1290604655 << 5) ^ 1650323999;
                        num2 = 38;
                        continue;
                    }
                    // This is the only case that leaves the switch with break instead of continue.
                    // Control falls to the write after the switch, which serves as case 84's body.
                    case 84: {
                        break;
                    }
                }
                ((bgNDvh0M79ekMUai2Cso)oEG0uf8Dnrq).Rkd0uLOhEMu = unchecked((-781615846 >> 1) - -1639766374) ^ 1714348315;
                // After Rkd0uLOhEMu is written, the loop resumes at case 7. The route is therefore
                // 37, then 84, then 7.
                num2 = 7;
            }
        }
        /// <summary>
        /// Returns true when cachedInstance is null. In InitializeValues, !IsInstanceMissing() is
        /// the same test as GetInstance() != null.
        /// </summary>
        internal static bool IsInstanceMissing() => cachedInstance == null;
        /// <summary>
        /// A null cachedInstance gives null. An object of another type would throw
        /// InvalidCastException at this cast.
        /// </summary>
        internal static bgNDvh0M79ekMUai2Cso GetInstance() => (bgNDvh0M79ekMUai2Cso)cachedInstance;
    }
}
