using System;

public static class InstructionTable
{
    internal static readonly EncodedInstruction[] Infos = InstructionTable.CreateInfos();

    private static EncodedInstruction[] CreateInfos()
    {
        int index;
        Register2 first;
        EncodedInstruction[] infos = new EncodedInstruction[249];
        infos[69] = new EncodedInstruction(Register2.EIP, Register2.EIP, Register2.RIP, 4);
        infos[70] = new EncodedInstruction(Register2.RIP, Register2.EIP, Register2.RIP, 8);
        ReadOnlySpan<byte> data = (ReadOnlySpan<byte>) new byte[]
        {
            1, 20, 53, 1, 0,
            21, 36, 53, 2, 0,
            37, 52, 53, 4, 0,
            53, 68, 53, 8, 0,
            71, 76, 71, 2, 0,
            77, 108, 141, 16, 0,
            109, 140, 141, 32, 0,
            141, 172, 141, 64, 0,
            173, 180, 173, 8, 0,
            181, 184, 181, 16, 0,
            185, 200, 185, 8, 0,
            201, 216, 201, 8, 0,
            217, 224, 217, 10, 0,
            225, 232, 225, 8, 0,
            233, 240, 233, 4, 0,
            241, 248, 241, 0, 4
        };
        for (index = 0; index < data.Length; index += 5)
        {
            first = (Register2) data[index];
            Register2 current = first;
            Register2 last = (Register2) data[index + 1];
            Register2 full = (Register2) data[index + 2];
            int size = (int) data[index + 3] | (int) data[index + 4] << 8;
            while ((int) current <= (int) last)
            {
                infos[(int) current] = new EncodedInstruction(current, first, full, size);
                current = (Register2) ((int) current + 1);
                full = (Register2) ((int) full + 1);
                if (current == Register2.AH)
                    full = (Register2) ((int) full - 4);
            }
        }
        if (index != data.Length)
            throw new InvalidOperationException();
        return infos;
    }

    public static EncodedInstruction GetInfo(this Register2 register)
    {
        EncodedInstruction[] infos = InstructionTable.Infos;
        if ((uint) register >= (uint) infos.Length)
            ThrowHelpers.ThrowOutOfRange11();
        return infos[(int) register];
    }

    public static Register2 GetRegister(this Register2 register)
    {
        return register.GetInfo().GetSecond();
    }

    public static int GetLength(this Register2 register)
    {
        return register.GetInfo().GetDifference();
    }

    public static Register2 GetAlternate(this Register2 register)
    {
        return register.GetInfo().GetThird();
    }

    public static Register2 GetParent(this Register2 register)
    {
        return register.GetInfo().GetThirdAdjusted();
    }

    public static int GetIndex(this Register2 register)
    {
        return register.GetInfo().GetExtra();
    }

    public static bool IsInRange71To76(this Register2 register)
    {
        if (71 <= (int) register)
          return (int) register <= 76;
        return false;
    }

    public static bool IsInRange1To68(this Register2 register)
    {
        if (1 <= (int) register)
          return (int) register <= 68;
        return false;
    }

    public static bool IsInRange1To20(this Register2 register)
    {
        if (1 <= (int) register)
          return (int) register <= 20;
        return false;
    }

    public static bool IsInRange21To36(this Register2 register)
    {
        if (21 <= (int) register)
          return (int) register <= 36;
        return false;
    }

    public static bool IsInRange37To52(this Register2 register)
    {
        if (37 <= (int) register)
          return (int) register <= 52;
        return false;
    }

    public static bool IsInRange53To68(this Register2 register)
    {
        if (53 <= (int) register)
          return (int) register <= 68;
        return false;
    }

    public static bool IsInRange77To108(this Register2 register)
    {
        if (77 <= (int) register)
          return (int) register <= 108;
        return false;
    }

    public static bool IsInRange109To140(this Register2 register)
    {
        if (109 <= (int) register)
          return (int) register <= 140;
        return false;
    }

    public static bool IsInRange141To172(this Register2 register)
    {
        if (141 <= (int) register)
          return (int) register <= 172;
        return false;
    }

    public static bool IsInstructionPointer(this Register2 register)
    {
        if (register == Register2.EIP)
          return true;
        return register == Register2.RIP;
    }

    public static bool IsInRange173To180(this Register2 register)
    {
        if (173 <= (int) register)
          return (int) register <= 180;
        return false;
    }

    public static bool IsInRange185To200(this Register2 register)
    {
        if (185 <= (int) register)
          return (int) register <= 200;
        return false;
    }

    public static bool IsInRange201To216(this Register2 register)
    {
        if (201 <= (int) register)
          return (int) register <= 216;
        return false;
    }

    public static bool IsInRange233To240(this Register2 register)
    {
        if (233 <= (int) register)
          return (int) register <= 240;
        return false;
    }

    public static bool IsInRange217To224(this Register2 register)
    {
        if (217 <= (int) register)
          return (int) register <= 224;
        return false;
    }

    public static bool IsInRange181To184(this Register2 register)
    {
        if (181 <= (int) register)
          return (int) register <= 184;
        return false;
    }

    public static bool IsInRange225To232(this Register2 register)
    {
        if (225 <= (int) register)
          return (int) register <= 232;
        return false;
    }

    public static bool IsInRange241To248(this Register2 register)
    {
        if (241 <= (int) register)
          return (int) register <= 248;
        return false;
    }

    public static bool IsInRange77To172(this Register2 register)
    {
        if (77 <= (int) register)
          return (int) register <= 172;
        return false;
    }
}
