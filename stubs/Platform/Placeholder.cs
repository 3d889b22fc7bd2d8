namespace Platform { }
