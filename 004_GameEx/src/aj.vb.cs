/*
 * Holds one process-wide theme record made of 332 string slots, numbered Text000 to Text331,
 * together with a theme name and an author. All three members are static, so every reader and
 * writer in the process shares a single copy and no instance of the class is needed. The name and
 * author start as empty strings, while every slot of the record starts as null because a static
 * struct field begins at its default value. Because the record is a struct, reading it into a
 * local or passing it by value copies all slots, so edits must be made on the static field itself
 * or written back to it.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

/// <summary>
/// Only static members are declared, so the class serves purely as a shared holder, and the sealed
/// modifier keeps it from being extended.
/// </summary>
internal sealed class EmulatorInfo
{
    /// <summary>
    /// Shared record whose slots are all null until assigned; EmulatorInfo.Record.Text005 = value
    /// writes straight into the static field, whereas var r = EmulatorInfo.Record; r.Text005 =
    /// value changes only the local copy r.
    /// </summary>
    public static ThemeRecord Record;
    /// <summary>
    /// Starts as an empty string rather than null, so calls such as Length or Trim work before any
    /// value is assigned; the record slots do not get this guarantee.
    /// </summary>
    public static string ThemeName = "";
    /// <summary>
    /// Same empty-string start as ThemeName and equally shared; nothing in this class ties it to
    /// the record, so setting one never updates the other.
    /// </summary>
    public static string ThemeAuthor = "";

    /// <summary>
    /// Value type with 332 string fields and no methods, indexer or constructor, so each slot is
    /// reached only by its field name, and a loop over the slots needs reflection or one statement
    /// per field. Each field holds a reference, so copying the struct moves 332 references, 2656
    /// bytes in a 64-bit process or 1328 bytes in a 32-bit one, while the strings themselves are
    /// shared, not duplicated.
    /// </summary>
    public struct ThemeRecord
    {
        /// <summary>
        /// Numbering starts at zero and each name carries three zero-padded digits, so slot n is
        /// named Text plus n padded to three digits: slot 7 is Text007 and slot 123 is Text123.
        /// </summary>
        public string Text000;
        public string Text001;
        public string Text002;
        public string Text003;
        public string Text004;
        public string Text005;
        /// <summary>
        /// A slot that was never assigned reads as null; string concatenation treats it as empty,
        /// but calling a method on it, such as Trim, throws NullReferenceException.
        /// </summary>
        public string Text006;
        public string Text007;
        public string Text008;
        public string Text009;
        public string Text010;
        public string Text011;
        public string Text012;
        public string Text013;
        public string Text014;
        public string Text015;
        public string Text016;
        public string Text017;
        public string Text018;
        public string Text019;
        public string Text020;
        public string Text021;
        public string Text022;
        public string Text023;
        public string Text024;
        public string Text025;
        public string Text026;
        public string Text027;
        public string Text028;
        public string Text029;
        public string Text030;
        public string Text031;
        public string Text032;
        public string Text033;
        public string Text034;
        public string Text035;
        public string Text036;
        public string Text037;
        public string Text038;
        public string Text039;
        public string Text040;
        public string Text041;
        public string Text042;
        public string Text043;
        public string Text044;
        public string Text045;
        public string Text046;
        public string Text047;
        public string Text048;
        public string Text049;
        public string Text050;
        public string Text051;
        public string Text052;
        public string Text053;
        public string Text054;
        public string Text055;
        public string Text056;
        public string Text057;
        public string Text058;
        public string Text059;
        public string Text060;
        public string Text061;
        public string Text062;
        public string Text063;
        public string Text064;
        public string Text065;
        public string Text066;
        public string Text067;
        public string Text068;
        public string Text069;
        public string Text070;
        public string Text071;
        public string Text072;
        public string Text073;
        public string Text074;
        public string Text075;
        public string Text076;
        public string Text077;
        public string Text078;
        public string Text079;
        public string Text080;
        public string Text081;
        public string Text082;
        public string Text083;
        public string Text084;
        public string Text085;
        /// <summary>
        /// Comparing an unassigned slot with "" using == gives false because the slot is null, not
        /// empty; string.IsNullOrEmpty treats both cases alike.
        /// </summary>
        public string Text086;
        public string Text087;
        public string Text088;
        public string Text089;
        public string Text090;
        public string Text091;
        public string Text092;
        public string Text093;
        public string Text094;
        public string Text095;
        public string Text096;
        public string Text097;
        public string Text098;
        /// <summary>
        /// Zero padding keeps ordinal name order equal to numeric order: Text099 sorts before
        /// Text100, whereas an unpadded Text99 would sort after Text100.
        /// </summary>
        public string Text099;
        public string Text100;
        public string Text101;
        public string Text102;
        public string Text103;
        public string Text104;
        public string Text105;
        public string Text106;
        public string Text107;
        public string Text108;
        public string Text109;
        public string Text110;
        public string Text111;
        public string Text112;
        public string Text113;
        public string Text114;
        public string Text115;
        public string Text116;
        public string Text117;
        public string Text118;
        public string Text119;
        public string Text120;
        public string Text121;
        public string Text122;
        public string Text123;
        public string Text124;
        public string Text125;
        public string Text126;
        public string Text127;
        public string Text128;
        public string Text129;
        public string Text130;
        public string Text131;
        public string Text132;
        public string Text133;
        public string Text134;
        public string Text135;
        public string Text136;
        public string Text137;
        public string Text138;
        public string Text139;
        public string Text140;
        public string Text141;
        public string Text142;
        public string Text143;
        public string Text144;
        public string Text145;
        public string Text146;
        public string Text147;
        public string Text148;
        public string Text149;
        public string Text150;
        public string Text151;
        public string Text152;
        public string Text153;
        public string Text154;
        public string Text155;
        public string Text156;
        public string Text157;
        public string Text158;
        public string Text159;
        public string Text160;
        public string Text161;
        public string Text162;
        public string Text163;
        public string Text164;
        public string Text165;
        public string Text166;
        public string Text167;
        public string Text168;
        public string Text169;
        public string Text170;
        public string Text171;
        public string Text172;
        public string Text173;
        public string Text174;
        public string Text175;
        public string Text176;
        public string Text177;
        public string Text178;
        public string Text179;
        public string Text180;
        public string Text181;
        public string Text182;
        public string Text183;
        public string Text184;
        public string Text185;
        /// <summary>
        /// Assigning new ThemeRecord() to Record sets every slot, including this one, back to null
        /// in a single statement.
        /// </summary>
        public string Text186;
        public string Text187;
        public string Text188;
        public string Text189;
        public string Text190;
        public string Text191;
        public string Text192;
        public string Text193;
        public string Text194;
        public string Text195;
        public string Text196;
        public string Text197;
        public string Text198;
        public string Text199;
        public string Text200;
        public string Text201;
        public string Text202;
        public string Text203;
        public string Text204;
        public string Text205;
        public string Text206;
        public string Text207;
        public string Text208;
        public string Text209;
        public string Text210;
        public string Text211;
        public string Text212;
        public string Text213;
        public string Text214;
        public string Text215;
        public string Text216;
        public string Text217;
        public string Text218;
        public string Text219;
        public string Text220;
        public string Text221;
        public string Text222;
        public string Text223;
        public string Text224;
        public string Text225;
        public string Text226;
        public string Text227;
        public string Text228;
        public string Text229;
        public string Text230;
        public string Text231;
        public string Text232;
        public string Text233;
        public string Text234;
        public string Text235;
        /// <summary>
        /// Fields are public and mutable with no validation, so any string, null or empty included,
        /// can be stored in any slot, and nothing records which slots have been set.
        /// </summary>
        public string Text236;
        public string Text237;
        public string Text238;
        public string Text239;
        public string Text240;
        public string Text241;
        public string Text242;
        public string Text243;
        public string Text244;
        public string Text245;
        public string Text246;
        public string Text247;
        public string Text248;
        public string Text249;
        public string Text250;
        public string Text251;
        public string Text252;
        public string Text253;
        public string Text254;
        public string Text255;
        public string Text256;
        public string Text257;
        public string Text258;
        public string Text259;
        public string Text260;
        public string Text261;
        public string Text262;
        public string Text263;
        public string Text264;
        public string Text265;
        public string Text266;
        public string Text267;
        public string Text268;
        public string Text269;
        public string Text270;
        public string Text271;
        public string Text272;
        public string Text273;
        public string Text274;
        public string Text275;
        public string Text276;
        public string Text277;
        public string Text278;
        public string Text279;
        public string Text280;
        public string Text281;
        public string Text282;
        public string Text283;
        public string Text284;
        public string Text285;
        public string Text286;
        public string Text287;
        public string Text288;
        public string Text289;
        public string Text290;
        public string Text291;
        public string Text292;
        public string Text293;
        public string Text294;
        public string Text295;
        public string Text296;
        public string Text297;
        public string Text298;
        public string Text299;
        public string Text300;
        public string Text301;
        public string Text302;
        public string Text303;
        public string Text304;
        public string Text305;
        public string Text306;
        public string Text307;
        public string Text308;
        public string Text309;
        public string Text310;
        public string Text311;
        public string Text312;
        public string Text313;
        public string Text314;
        public string Text315;
        public string Text316;
        public string Text317;
        public string Text318;
        public string Text319;
        public string Text320;
        public string Text321;
        public string Text322;
        public string Text323;
        public string Text324;
        public string Text325;
        public string Text326;
        public string Text327;
        public string Text328;
        public string Text329;
        public string Text330;
        /// <summary>
        /// Last slot: Text000 through Text331 gives 332 fields, so a slot number above 331 has no
        /// field to map to.
        /// </summary>
        public string Text331;
    }
}
