public delegate byte[] BufferFactory(object source);
